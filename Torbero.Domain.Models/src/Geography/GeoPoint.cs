namespace Torbero.Domain.Models.Geography
{
    /// <summary>
    /// A point that may lack coordinates; the Int values are degrees times 10 000, truncated.
    /// </summary>
    public class GeoPoint
    {
        public static GeoPoint Null => new GeoPoint();

        public GeoPoint() { }

        public GeoPoint(float latitude, float longitude)
        {
            Latitude = latitude;
            Longitude = longitude;
        }

        public float? Latitude { get; set; }

        public float? Longitude { get; set; }

        public bool IsValid => Latitude.HasValue && Longitude.HasValue;

        public int IntLatitude => (int)((Latitude ?? 0) * 10000);

        public int IntLongitude => (int)((Longitude ?? 0) * 10000);
    }

    /// <summary>
    /// A box from Location to LocationEnd.
    /// </summary>
    public class GeoRectangle
    {
        public GeoPoint Location { get; set; }

        public GeoPoint LocationEnd { get; set; }

        /// <summary>
        /// Reads "lng lat,lng lat", the form ToSearchString writes.
        /// </summary>
        public static GeoRectangle Parse(string value)
        {
            var corners = value.Split(',');
            return new GeoRectangle { Location = ParsePoint(corners[0]), LocationEnd = ParsePoint(corners[1]) };
        }

        private static GeoPoint ParsePoint(string value)
        {
            var parts = value.Trim().Split(' ');
            return new GeoPoint(float.Parse(parts[1], System.Globalization.CultureInfo.InvariantCulture), float.Parse(parts[0], System.Globalization.CultureInfo.InvariantCulture));
        }
    }
}
