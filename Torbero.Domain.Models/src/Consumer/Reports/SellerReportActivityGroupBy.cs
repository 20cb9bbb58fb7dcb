/*
 * Seller report activity grouping: Daily at 1 or Weekly at 2, after Unknown at zero.
 */
using Torbero.Domain.Models.Json;
using Newtonsoft.Json;

namespace Torbero.Domain.Models.Consumer.Reports
{
    [JsonConverter(typeof(TolerantEnumConverter<SellerReportActivityGroupBy>))]
    public enum SellerReportActivityGroupBy
    {
        Unknown = 0,
        Daily,
        Weekly
    }
}
