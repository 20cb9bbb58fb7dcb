/*
 * Builds a tree of Coordinate nodes from GeoJSON polygon or multipolygon coordinate arrays and
 * reports what kind of geometry each node is. Json.NET calls the array constructor. It looks at
 * the innermost token to choose the single-polygon or multipolygon path, turns every [lng, lat]
 * pair into a leaf, and checks the built tree's Type before taking over its children. Leaves hold
 * Latitude and Longitude, inner nodes hold only Coordinates, and Type is derived from the depth of
 * the first branch. Multipolygon members are flagged so the converter on Coordinates can write
 * them back at the same nesting.
 */
using Torbero.Utility;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using System.Linq;

namespace Torbero.Domain.Models.GeoJson
{
    public class Coordinate : Polygon, MultiPolygon, IPosition
    {
        /// <summary>
        /// Child nodes. The empty default lets the Any checks in Type run on a freshly created
        /// node.
        /// </summary>
        [JsonConverter(typeof(GeoJsonCoordianteConverter))]
        public IList<Coordinate> Coordinates { get; set; } = new List<Coordinate>();

        public Coordinate() { }

        /// <summary>
        /// An explicitly set kind. While it stays Unknown, the getter derives the kind from the
        /// children.
        /// </summary>
        private GeoJSONObjectType _geoJSONObjectType = GeoJSONObjectType.Unknown;

        /// <summary>
        /// Expects either a polygon (rings of [lng, lat] pairs) or a multipolygon (polygons of such
        /// rings). Null or empty input leaves an empty node, and an empty first ring throws.
        /// </summary>
        [JsonConstructor]
        public Coordinate(IEnumerable<IEnumerable<JArray>> coordinates)
        {
            if (coordinates.IsNullOrEmpty())
                return;

            var list = coordinates.ToListEmptyForNull();

            if (!list.Any() || !list.First().Any() || !list.First().First().Any())
                throw new System.ArgumentException($"Unrecognized {nameof(coordinates)} type {coordinates.GetType()}");

            // The first token of the first element sets the depth: a number means [[[lng, lat]]]
            // (one polygon), and an array means [[[[lng, lat]]]] (several polygons).
            var element = list.First().First().First();
            switch (element.Type)
            {
                case JTokenType.Integer:
                case JTokenType.Float:
                    var singlePoly = ToSinglePoly(list);
                    ConstructSinglePoly(singlePoly);
                    break;
                case JTokenType.Array:
                    var multiPoly = ToMultiPoly(list);
                    ConstructMultiPoly(multiPoly);
                    break;
                default:
                    throw new System.ArgumentException($"Unexpected element type: {element.Type}");
            }
            return;
        }

        private void ConstructSinglePoly(Coordinate coordinate)
        {
            if (coordinate == null) throw new System.ArgumentNullException();
            if (coordinate.Type != GeoJSONObjectType.Polygon)
                throw new System.ArgumentException($"Unexpected type: {coordinate.Type}");

            Coordinates = coordinate.Coordinates;
        }

        private void ConstructMultiPoly(Coordinate coordinate)
        {
            if (coordinate == null) throw new System.ArgumentNullException();
            if (coordinate.Type != GeoJSONObjectType.MultiPolygon)
                throw new System.ArgumentException($"Unexpected type: {coordinate.Type}");

            Coordinates = coordinate.Coordinates;
        }

        /// <summary>
        /// Polygon&lt;List&lt;Coordinates&gt;&gt; Coordinates | where Coordinates is a pair of lat lon |
        /// </summary>
        private static Coordinate ToSinglePoly(IList<IEnumerable<JArray>> singleJson)
        {
            var listOfListOfCoordiantes = new List<Coordinate>();

            foreach (var value in singleJson)
            {
                var list = new List<Coordinate>();

                foreach (var point in value)
                {
                    var coordinate = ToPointCoordinate(point);
                    list.Add(coordinate);
                }

                // A ring of two or more points is closed by appending its first point when its
                // ends differ and neither the first point's latitude and longitude nor the last
                // point's longitude is zero. For example, [10,50],[11,50],[11,51] gains a fourth
                // point [10,50].
                if (list.Count > 1)
                {
                    var first = list.First();
                    var last = list.Last();
                    if (first.Latitude != 0 && first.Longitude != 0 
                        && first.Latitude != 0 && last.Longitude != 0
                        && (first.Latitude != last.Latitude || first.Longitude != last.Longitude))
                    {
                        // if first and last differ, add first to the end
                        list.Add(first);
                    }
                }

                var listOfCoordinates = new Coordinate { Coordinates = list.ToList() };
                listOfListOfCoordiantes.Add(listOfCoordinates);
            }

            return new Coordinate { Coordinates = listOfListOfCoordiantes }; 
        }

        private static Coordinate ToMultiPoly(IList<IEnumerable<JArray>> multiJson)
        {
            var listOfListOfListOfCoordiantes = new List<Coordinate>();

            foreach (var value in multiJson)
            {
                var list = new List<Coordinate>();

                foreach (var point in value)
                {
                    var ring = new List<Coordinate>();
                    // original level
                    foreach (var points in point.Values<JArray>().ToListEmptyForNull())
                    {
                        var coordinate = ToPointCoordinate(points);
                        ring.Add(coordinate);
                    }
                    list.Add(new Coordinate { Coordinates = ring });
                }

                // Marks each polygon as a multipolygon member so the converter writes its rings
                // one array level deeper.
                var listOfListOfCoordinates = new Coordinate { Coordinates = list, ChildOfMultiPolygon = true };

                listOfListOfListOfCoordiantes.Add(listOfListOfCoordinates);
            }

            return new Coordinate { Coordinates = listOfListOfListOfCoordiantes };
        }

        private static Coordinate ToPointCoordinate(JArray point)
        {
            var latlng = point.Values<decimal?>().ToListEmptyForNull();
            if (latlng.Count != 2)
                throw new System.ArgumentException($"Unexpected {nameof(latlng)} length: {latlng.Count}");

            // JSON pairs are [longitude, latitude], so the first value becomes Longitude and the
            // second becomes Latitude. A third value, such as altitude, or a null value throws.
            var lat = latlng.Last();
            var lng = latlng.First();

            if (!lat.HasValue || !lng.HasValue)
                throw new System.ArgumentException($"Unexpected null");

            return new Coordinate { Latitude = lat.Value, Longitude = lng.Value };
        }

        [JsonConverter(typeof(StringEnumConverter))]
        public GeoJSONObjectType Type
        {
            // Without an explicit kind, the type follows depth through the first child only. A
            // node with a non-zero position and no children is a Point, a list of points is a
            // LineString, a list of line strings is a Polygon, and a list of polygons is a
            // MultiPolygon. A point at exactly 0,0 reads as Unknown, and so does every node above
            // it.
            get
            {
                if (_geoJSONObjectType != GeoJSONObjectType.Unknown)
                    return _geoJSONObjectType;

                // A point is recognised when it carries a non-zero position and has no children.
                if ((Latitude != 0 || Longitude != 0) && Coordinates.IsNullOrEmpty())
                    return GeoJSONObjectType.Point;

                if (Coordinates.Any() && Coordinates.First().Type == GeoJSONObjectType.Point)
                    return GeoJSONObjectType.LineString;

                if (Coordinates.Any() && Coordinates.First().Type == GeoJSONObjectType.LineString)
                    return GeoJSONObjectType.Polygon;

                if (Coordinates.Any() && Coordinates.First().Type == GeoJSONObjectType.Polygon)
                    return GeoJSONObjectType.MultiPolygon;

                return GeoJSONObjectType.Unknown;
            }
            // Setting any value other than Unknown fixes Type and stops the derivation.
            set => _geoJSONObjectType = value;
        }

        public decimal Longitude { get; set; }

        public decimal Latitude { get; set; }

        internal bool ChildOfMultiPolygon { get; set; }
    }
}
