/*
 * One row of action counts for a period, date, scope, target and site host; the period starts as
 * Daily and the nullable fields start null.
 */
namespace Torbero.Domain.Models.Api.Reports
{
    public class SellerReportActionActivity
    {
        public SellerReportActionGroupBy Period { get; set; } = SellerReportActionGroupBy.Daily;

        public DateTime DateTime { get; set; }

        public string? Scope { get; set; }

        public int? TargetId { get; set; }

        public string? SiteHost { get; set; }

        public int? Actions { get; set; }
    }
}
