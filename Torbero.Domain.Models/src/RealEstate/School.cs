/*
 * A school record with GreatSchools identifiers, rating and URL, district name, a point location
 * and an attendance-area geometry.
 */
namespace Torbero.Domain.Models.RealEstate
{
    using Torbero.Domain.Models.GeoJson;
    using Torbero.Domain.Models.Geography;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;
    using System.Text;

    public class School
    {
        public int Id { get; set; }

        public string GreatSchoolsId { get; set; }

        /// <summary>
        /// Name starts empty instead of null.
        /// </summary>
        public string Name { get; set; } = string.Empty;

        public GeoPoint GeoLocation { get; set; }

        /// <summary>
        /// Type is serialized to JSON by enum name.
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public SchoolType Type { get; set; }

        public int GreatSchoolsRating { get; set; }

        public string GreatSchoolsUrl { get; set; }

        public string DistrictName { get; set; }

        public GeoJsonGeography AttendanceAreaGeom { get; set; }

        /// <summary>
        /// Only GreatSchoolsId, Name and Type are printed after the type name; location, rating,
        /// district and geometry are left out.
        /// </summary>
        public override string ToString()
        {
            var builder = new StringBuilder();
            builder.AppendLine(base.ToString());
            builder.AppendLine("GreatSchoolsId: " + this.GreatSchoolsId);
            builder.AppendLine("Name: " + this.Name);
            builder.AppendLine($"{nameof(this.Type)}: {this.Type}");
            return builder.ToString();
        }
    }
}
