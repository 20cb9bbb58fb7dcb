/*
 * Describes one sent seller report: its id, the report it belongs to, the week number, an optional
 * send timestamp and the action rows it covered. ActionEntry is a flat row of date, site host,
 * scope, action count and link, and SellerReportActionEntries reuses it for grouped output. The
 * extended subclass only adds a description.
 */
using Torbero.Domain.Models.Contracts;
using System.Text;

namespace Torbero.Domain.Models.Api.Reports
{
    public class SellerReportActionEntry : IUnique, IIdentifiable<Guid>
    {
        public class ActionEntry
        {
            public DateTime DateTime { get; set; }

            public string? SiteHost { get; set; }

            public string? Scope { get; set; }

            public int? Actions { get; set; }

            public string? Link { get; set; }
        }

        /// <summary>
        /// Sent Report UID
        /// </summary>
        public Guid Id { get; set; }

        public Guid SellerReportId { get; set; }

        public int ReportWeek { get; set; }

        public long? SentTimestamp { get; set; }

        public List<ActionEntry>? ReportEntries { get; set; }

        /// <summary>
        /// The action rows are left out, so the text stays four fields long however many entries
        /// the report holds.
        /// </summary>
        public override string ToString()
        {
            var stringValue = new StringBuilder();
            stringValue.AppendLine(base.ToString());
            stringValue.AppendLine($"{nameof(Id)}: {Id}");
            stringValue.AppendLine($"{nameof(SellerReportId)}: {SellerReportId}");
            stringValue.AppendLine($"{nameof(ReportWeek)}: {ReportWeek}");
            stringValue.AppendLine($"{nameof(SentTimestamp)}: {SentTimestamp}");
            return stringValue.ToString();
        }
    }

    public class SellerReportActionEntryExtended : SellerReportActionEntry
    {
        public string? Description { get; set; }
    }
}
