namespace Torbero.Domain.Models.Roster
{
    using System.Text;

    /// <summary>
    /// Address location under the http://schema.org structure
    /// (Properties)
    /// </summary>
    public class Location
    {
        /// <summary>
        /// A street address that combines all parts into a single string.
        /// Includes house number, street name, apartment number, or post office box number.
        /// </summary>
        public string Address { get; set; }

        /// <summary>
        /// Optional address line two
        /// </summary>
        public string Address2 { get; set; }

        /// <summary>
        /// Town or City
        /// </summary>
        public string City { get; set; }

        /// <summary>
        /// State / Province
        /// </summary>
        public string StateCode { get; set; } = "WA";

        /// <summary>
        /// ZIP Code
        /// </summary>
        public string Zip { get; set; }

        /// <summary>
        /// Null means no coordinate is set. Zero is a valid coordinate and is not treated as
        /// missing.
        /// </summary>
        public decimal? Latitude { get; set; }

        public decimal? Longitude { get; set; }

        /// <summary>
        /// Lists every field, nulls included. StateCode shows WA unless changed, so the new
        /// Location that every Account starts with reports WA.
        /// </summary>
        public override string ToString()
        {
            var s = new StringBuilder();
            s.AppendLine(base.ToString());
            s.AppendLine("Address: " + Address);
            s.AppendLine("Address2: " + Address2);
            s.AppendLine("City: " + City);
            s.AppendLine("StateCode: " + StateCode);
            s.AppendLine("Zip: " + Zip);
            s.AppendLine($"{nameof(Latitude)}: {Latitude}");
            s.AppendLine($"{nameof(Longitude)}: {Longitude}");
            return s.ToString();
        }
    }
}
