/*
 * Report periods whose numbers are not ordinal: TwoWeeks is 14 while OneMonth is 1, so compare
 * members, not values.
 */
using Torbero.Domain.Models.Json;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Torbero.Domain.Models.MarketInsights
{
    [JsonConverter(typeof(TolerantEnumConverter<ReportDuration>))]
    public enum ReportDuration
    {
        Unknown = -1,
        None = 0,
        TwoWeeks = 14,
        OneMonth = 1,
        OneQuarter = 3
    }
}
