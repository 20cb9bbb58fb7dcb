/*
 * Short-code assignment record that pairs a numeric code with an optional listing id, an alias, a
 * type string and an MLS listing id. ToString labels Type as ShortCodeType and leaves MlsListingId
 * out.
 */
using System.Text;

namespace Torbero.Domain.Models.Roster.Salesforce
{
    public class SalesforceShortCodeAssignment
    {
        public int Code { get; set; }

        public int? ListingId { get; set; }

        public string Alias { get; set; }

        public string Type { get; set; }

        /// <summary>
        /// MlsListingId of the listing.
        /// </summary>
        public string MlsListingId { get; set; }

        /// <summary>
        /// Gets a string representation of the SalesforceShortCodeAssignment.
        /// </summary>
        public override string ToString()
        {
            var sb = new StringBuilder();

            sb.AppendLine(base.ToString());
            sb.AppendLine($"{nameof(Code)}: {Code}");
            // A null ListingId interpolates to nothing, so this line reads "ListingId: ".
            sb.AppendLine($"{nameof(ListingId)}: {ListingId}");
            sb.AppendLine($"Alias: {Alias}");
            sb.AppendLine($"ShortCodeType: {Type}");

            return sb.ToString();
        }
    }
}
