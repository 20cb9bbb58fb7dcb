/*
 * Lists the seller reports that are available, each tied to a listing id, a From–To date range and
 * a URI for the report. The list starts as an empty array rather than null, and ToString prints it
 * through the utility ToCommaSeparatedValues extension.
 */
using Torbero.Utility;
using System.Text;

namespace Torbero.Domain.Models.Api.Reports
{
    public class SellerReportsAvailable
    {
        /// <summary>
        /// represents required reports
        /// </summary>
        public IEnumerable<SellerReportAvailable> Available { get; set; } = Array.Empty<SellerReportAvailable>();

        public override string ToString()
        {
            var value = new StringBuilder();
            value.AppendLine(base.ToString());
            value.AppendLine($"Available: {Available.ToCommaSeparatedValues()}");
            return value.ToString();
        }
    }

    public class SellerReportAvailable
    {
        /// <summary>
        /// Private unique ID, must not be exposed in site requests
        /// </summary>
        public int ListingId { get; set; }

        public DateTimeOffset From { get; set; }

        public DateTimeOffset To { get; set; }

        public Uri Location { get; set; }

        /// <summary>
        /// Prints all four fields; From and To use the default DateTimeOffset text, so the offset
        /// appears alongside each date.
        /// </summary>
        public override string ToString()
        {
            var value = new StringBuilder();
            value.AppendLine(base.ToString());
            value.AppendLine($"{nameof(ListingId)}: {ListingId}");
            value.AppendLine($"{nameof(From)}: {From}");
            value.AppendLine($"{nameof(To)}: {To}");
            value.AppendLine($"{nameof(Location)}: {Location}");
            return value.ToString();
        }
    }
}
