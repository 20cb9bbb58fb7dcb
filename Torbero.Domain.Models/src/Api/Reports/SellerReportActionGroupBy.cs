/*
 * Grouping period for report actions; Daily, at 1, is the only value besides Unknown.
 */
using Torbero.Domain.Models.Json;
using Newtonsoft.Json;

namespace Torbero.Domain.Models.Api.Reports
{
    [JsonConverter(typeof(TolerantEnumConverter<SellerReportActionGroupBy>))]
    public enum SellerReportActionGroupBy
    {
        Unknown = 0,
        Daily
    }
}
