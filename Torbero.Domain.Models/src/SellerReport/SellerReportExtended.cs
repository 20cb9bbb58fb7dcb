/*
 * Extends SellerReport with its related Listing and List objects and a report week number.
 */
using Torbero.Domain.Models.Crm;
using Torbero.Domain.Models.RealEstate;

namespace Torbero.Domain.Models.SellerReport
{
    public class SellerReportExtended : SellerReport
    {
        public Listing Listing { get; set; }
        public List List { get; set; }
        public int ReportWeek { get; set; }
    }
}
