/*
 * Converts GeoJSON geography results into a center point and polygons encoded as coordinate
 * strings. CompatGeography reads the center and, for Polygon or MultiPolygon geometry, turns each
 * ring into one string through PolygonToStringArray. CompatGeometry wraps one ready-made point
 * string as a single-ring polygon.
 */
using System;
using System.Linq;

namespace TORBERO.Mobile.Shared.Models
{
    public class CompatGeographicPosition
    {
        public CompatGeographicPosition()
        {
        }

        public double? Altitude { get; set; }

        public double Latitude { get; set; }

        public double Longitude { get; set; }
    }

    public class CompatGeography
    {
        public LatLong Center { get; set; }

        public string[] Polygon { get; set; }

        public CompatGeography(Torbero.Domain.Models.GeoJson.GeoJsonGeography result)
        {
            // Without a center, Center stays null.
            if (result.Center != null)
            {
                Center = new LatLong()
                {
                    Latitude = (double)result.Center.Latitude,
                    Longitude = (double)result.Center.Longitude
                };
            }

            // Geometry of any type other than Polygon or MultiPolygon leaves Polygon null.
            if (result.Area?.Geometry?.Type == Torbero.Domain.Models.GeoJson.GeoJSONObjectType.Polygon)
            {
                var polygon = (Torbero.Domain.Models.GeoJson.Polygon)result.Area.Geometry;
                Polygon = PolygonToStringArray(polygon);

            }

            if (result.Area?.Geometry?.Type == Torbero.Domain.Models.GeoJson.GeoJSONObjectType.MultiPolygon)
            {
                var multiPolygons = (Torbero.Domain.Models.GeoJson.MultiPolygon)result.Area.Geometry;
                // Rings from every member polygon are merged into one array. Union keeps
                // first-seen order but drops repeats, so an identical ring string in two polygons
                // appears only once.
                for (int i = 0; i < multiPolygons.Coordinates.Count; i++)
                {
                    var polygon = multiPolygons.Coordinates[i];

                    if (Polygon == null)
                    {
                        Polygon = PolygonToStringArray(polygon);
                    }
                    else
                    {
                        var temp = PolygonToStringArray(polygon);

                        Polygon = Polygon.Union(temp).ToArray();
                    }
                }
            }

        }

        /// <summary>
        /// Each ring becomes one string of latitude,longitude pairs, latitude first, all separated
        /// by commas. Points (47.6,-122.3) and (47.7,-122.4) give "47.6,-122.3,47.7,-122.4". The
        /// array has one entry per ring, in ring order.
        /// </summary>
        private string[] PolygonToStringArray(Torbero.Domain.Models.GeoJson.Polygon polygon)
        {
            var points = new string[polygon.Coordinates.Count];
            for (int i = 0; i < polygon.Coordinates.Count; i++)
            {
                string temp = string.Empty;
                for (int x = 0; x < polygon.Coordinates[i].Coordinates.Count; x++)
                {
                    var coord = polygon.Coordinates[i].Coordinates[x];
                    if (x > 0)
                    {
                        temp += ",";
                    }

                    // The text is built with the invariant culture, so a comma decimal separator
                    // cannot make the numbers ambiguous.
                    temp += FormattableString.Invariant($"{coord.Latitude},{coord.Longitude}");
                }

                points[i] = temp;
            }

            return points;
        }

    }
    public class CompatGeometry
    {
        public string[] Polygon { get; set; }

        /// <summary>
        /// The given string is stored unparsed as the only ring.
        /// </summary>
        public CompatGeometry(string points)
        {
            Polygon = new string[1];
            Polygon[0] = points;
        }
    }
}
