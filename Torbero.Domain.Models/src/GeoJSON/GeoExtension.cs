/*
 * Computes a north-east/south-west bounding box for a Coordinate tree through mutual recursion
 * between the list overload and the node overload. The list overload first tries the items' own
 * positions. Only when that gives a zero extreme does it descend into each item, whose overload
 * prefers its children's bounds over its own point. Null means no usable position was found.
 */
using System.Collections.Generic;
using System.Linq;
using Torbero.Utility;

namespace Torbero.Domain.Models.GeoJson
{
    public static class GeoExtension
    {
        public static GeoJsonBounds GetBounds(this IEnumerable<Coordinate> values)
        {
            if (values.IsNullOrEmpty())
                return null;

            // check root for lat lng
            var coordinates = values.ToList();
            var maxLat1 = coordinates.Select(c => c.Latitude).Max();
            var maxLng1 = coordinates.Select(c => c.Longitude).Max();
            var minLat1 = coordinates.Select(c => c.Latitude).Min();
            var minLng1 = coordinates.Select(c => c.Longitude).Min();
            // All four extremes must be non-zero. Inner nodes carry 0,0, so a list of rings or
            // polygons fails here and falls through to its children. For example, points at lat
            // 50/51 and lng 10/11 give NE 51,11 and SW 50,10.
            if (maxLat1 != 0 && minLat1 != 0 && maxLng1 != 0 && minLng1 != 0)
            {
                return new GeoJsonBounds
                {
                    NorthEast = new GeoJsonPosition { Latitude = maxLat1, Longitude = maxLng1 },
                    SouthWest = new GeoJsonPosition { Latitude = minLat1, Longitude = minLng1 }
                };
            }

            // check sub-levels
            var subValues = new List<GeoJsonBounds>();
            // The children's boxes are merged. Points with a zero latitude or longitude drop out,
            // so points at lat 0, lng 5 and lat 10, lng 6 give a box of just 10,6.
            foreach (var value in coordinates)
            {
                var subValue = value.GetBounds();
                if (subValue != null)
                    subValues.Add(subValue);
            }
            if (!subValues.Any())
                return null;
            var maxLat2 = subValues.Select(b => b.NorthEast.Latitude).Max();
            var maxLng2 = subValues.Select(b => b.NorthEast.Longitude).Max();
            var minLat2 = subValues.Select(b => b.SouthWest.Latitude).Min();
            var minLng2 = subValues.Select(b => b.SouthWest.Longitude).Min();
            if (maxLat2 != 0 && minLat2 != 0 && maxLng2 != 0 && minLng2 != 0)
            {
                return new GeoJsonBounds
                {
                    NorthEast = new GeoJsonPosition { Latitude = maxLat2, Longitude = maxLng2 },
                    SouthWest = new GeoJsonPosition { Latitude = minLat2, Longitude = minLng2 }
                };
            }

            return null;
        }

        public static GeoJsonBounds GetBounds(this Coordinate value)
        {
            if (value == null)
                return null;

            // Children come first, so an inner node's bounds come from its descendants, and a leaf
            // gives a zero-size box at its own point.
            var sub = value.Coordinates.GetBounds();
            if (sub != null)
                return sub;

            return value.Latitude != 0 && value.Longitude != 0
                ? new GeoJsonBounds
                {
                    NorthEast = new GeoJsonPosition { Latitude = value.Latitude, Longitude = value.Longitude },
                    SouthWest = new GeoJsonPosition { Latitude = value.Latitude, Longitude = value.Longitude }
                }
                : null;
        }
    }
}
