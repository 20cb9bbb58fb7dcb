/*
 * Groups report rows by site host, each group holding its total action count and the ActionEntry
 * rows nested in SellerReportActionEntry.
 */
namespace Torbero.Domain.Models.Api.Reports
{
    public class SellerReportActionEntries
    {
        public List<SellerReportActionEntryType>? Entries { get; set; }

        public class SellerReportActionEntryType
        {
            public string? SiteHost { get; set; }
            public int TotalActions { get; set; }
            public List<SellerReportActionEntry.ActionEntry>? Entries { get; set; }
        }
    }
}
