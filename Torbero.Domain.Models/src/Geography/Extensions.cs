/*
 * Geometry helpers: emptiness and significance tests, search-string formatting, and conversions
 * from GeoPoint to GeoRectangle, LatLong and Bounds. GeoPoint holds nullable floats while LatLong
 * and Bounds hold decimals, so conversions go through Convert. Expand and both ToBounds overloads
 * change their arguments in place.
 */
namespace Torbero.Domain.Models.Geography
{
    using Torbero.Configuration;
    using System;
    using System.Text;

    public static class Extensions
    {
        /// <summary>
        /// Null, or either corner at exactly (0, 0), makes a Bounds empty; since the Bounds setters
        /// never store null, only the zero test can fire for the corners.
        /// </summary>
        public static bool IsEmpty(this Bounds value)
        {
            if (value == null)
            {
                return true;
            }

            if (value.NorthEast.IsEmpty())
            {
                return true;
            }

            if (value.SouthWest.IsEmpty())
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Exact test: (0, 0) is empty, but (0, 0.00001) is not.
        /// </summary>
        public static bool IsEmpty(this LatLong value)
        {
            if (value == null)
            {
                return true;
            }

            if (value.Lat == 0.0m && value.Lng == 0.0m)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns null when IsSignificant fails, including for null input, otherwise the same
        /// instance.
        /// </summary>
        public static Bounds ToNullIfNotSignificant(this Bounds value)
        {
            if (!value.IsSignificant())
            {
                return null;
            }

            return value;
        }

        /// <summary>
        /// A corner whose two coordinates both lie within 0.0001 of zero makes the box
        /// insignificant. South 0.00005 and west -0.00002 give false; south 0.00005 and west 3 pass
        /// this check.
        /// </summary>
        public static bool IsSignificant(this Bounds value)
        {
            if (value == null)
            {
                return false;
            }

            if (Math.Abs(value.SouthLatitude) < 0.0001m
                && Math.Abs(value.WestLongitude) < 0.0001m)
            {
                return false;
            }

            if (Math.Abs(value.NorthLatitude) < 0.0001m
                && Math.Abs(value.EastLongitude) < 0.0001m)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Longitude then latitude, one space apart: latitude 45.25 and longitude -122.5 give
        /// -122.5 45.25. Either coordinate missing gives an empty string.
        /// </summary>
        public static string ToSearchString(this GeoPoint value)
        {
            if (!value.Latitude.HasValue || !value.Longitude.HasValue)
            {
                return string.Empty;
            }

            return value.Longitude.ToString() + " " + value.Latitude.ToString();
        }

        /// <summary>
        /// West 1, south 2, east 3, north 4 gives 1 2,3 4: each corner longitude first, south-west
        /// before north-east. Null gives an empty string.
        /// </summary>
        public static string ToSearchString(this Bounds value)
        {
            if (value == null)
            {
                return string.Empty;
            }

            var builder = new StringBuilder();
            builder.Append(value.WestLongitude);
            builder.Append(' ');
            builder.Append(value.SouthLatitude);
            builder.Append(',');
            builder.Append(value.EastLongitude);
            builder.Append(' ');
            builder.Append(value.NorthLatitude);
            return builder.ToString();
        }

        /// <summary>
        /// If a point lacks a coordinate, its half is empty but the comma stays.
        /// </summary>
        public static string ToSearchString(this GeoRectangle value)
        {
            return value.Location.ToSearchString() + "," + value.LocationEnd.ToSearchString();
        }

        /// <summary>
        /// Offsets are added in decimal and narrowed back to float. Latitude 10, longitude 20 and
        /// margin 1 give Location (11, 19) and LocationEnd (9, 21). Throws ArgumentException when
        /// either coordinate is missing.
        /// </summary>
        public static GeoRectangle ToContainingGeoRectangle(this GeoPoint value, decimal margin)
        {
            if (!value.Latitude.HasValue || !value.Longitude.HasValue)
            {
                throw new ArgumentException("missing latitude or longitude", nameof(value));
            }

            var northEast = new GeoPoint
            {
                Latitude = Convert.ToSingle(Convert.ToDecimal(value.Latitude.Value) + margin),
                Longitude = Convert.ToSingle(Convert.ToDecimal(value.Longitude.Value) - margin)
            };

            var southEast = new GeoPoint
            {
                Latitude = Convert.ToSingle(Convert.ToDecimal(value.Latitude.Value) - margin),
                Longitude = Convert.ToSingle(Convert.ToDecimal(value.Longitude.Value) + margin)
            };

            return new GeoRectangle
            {
                Location = northEast,
                LocationEnd = southEast
            };
        }

        /// <summary>
        /// A missing coordinate becomes 0, because Convert.ToDecimal treats a null argument as
        /// zero.
        /// </summary>
        public static LatLong ToLatLong(this GeoPoint value)
        {
            return new LatLong
            {
                Lat = Convert.ToDecimal(value.Latitude),
                Lng = Convert.ToDecimal(value.Longitude)
            };
        }

        /// <summary>
        /// Mutates and returns the same Bounds, widening each side by expansion degrees; north 5
        /// and south 1 with expansion 0.5 become 5.5 and 0.5. Null returns null.
        /// </summary>
        public static Bounds Expand(this Bounds value, decimal expansion)
        {
            if (value == null)
            {
                return null;
            }

            value.NorthLatitude += expansion;
            value.SouthLatitude -= expansion;
            value.EastLongitude += expansion;
            value.WestLongitude -= expansion;
            return value;
        }

        /// <summary>
        /// Missing coordinates are written back into both arguments as 0. The larger latitude and
        /// longitude form NorthEast and the smaller form SouthWest, in either argument order: (1,
        /// 8) and (4, 2) give NorthEast (4, 8) and SouthWest (1, 2).
        /// </summary>
        public static Bounds ToBounds(this GeoPoint value, GeoPoint other)
        {
            if (!value.Latitude.HasValue)
            {
                value.Latitude = 0.0f;
            }

            if (!other.Latitude.HasValue)
            {
                other.Latitude = 0.0f;
            }

            if (!value.Longitude.HasValue)
            {
                value.Longitude = 0.0f;
            }

            if (!other.Longitude.HasValue)
            {
                other.Longitude = 0.0f;
            }

            var northLatitude = Convert.ToDecimal(value.Latitude.Value > other.Latitude.Value ? value.Latitude.Value : other.Latitude.Value);
            var southLatitude = Convert.ToDecimal(value.Latitude.Value <= other.Latitude.Value ? value.Latitude.Value : other.Latitude.Value);
            var eastLongitude = Convert.ToDecimal(value.Longitude.Value > other.Longitude.Value ? value.Longitude.Value : other.Longitude.Value);
            var westLongitude = Convert.ToDecimal(value.Longitude.Value <= other.Longitude.Value ? value.Longitude.Value : other.Longitude.Value);

            var southWest = new LatLong
            {
                Lat = northLatitude,
                Lng = eastLongitude
            };

            var northEast = new LatLong
            {
                Lat = southLatitude,
                Lng = westLongitude
            };
            return new Bounds
            {
                NorthEast = southWest,
                SouthWest = northEast
            };
        }

        /// <summary>
        /// Missing coordinates are written into the argument as 0. Latitude 10, longitude 20 and
        /// extension 2 give NorthEast (12, 22) and SouthWest (8, 18).
        /// </summary>
        public static Bounds ToBounds(this GeoPoint value, decimal extension)
        {
            if (!value.Latitude.HasValue)
            {
                value.Latitude = 0f;
            }

            if (!value.Longitude.HasValue)
            {
                value.Longitude = 0f;
            }

            var northLatitude = Convert.ToDecimal(value.Latitude.Value) + extension;
            var southLatitude = Convert.ToDecimal(value.Latitude.Value) - extension;
            var eastLongitude = Convert.ToDecimal(value.Longitude.Value) + extension;
            var westLongitude = Convert.ToDecimal(value.Longitude.Value) - extension;

            var southWest = new LatLong
            {
                Lat = northLatitude,
                Lng = eastLongitude
            };

            var northEast = new LatLong
            {
                Lat = southLatitude,
                Lng = westLongitude
            };
            return new Bounds
            {
                NorthEast = southWest,
                SouthWest = northEast
            };
        }
    }
}
