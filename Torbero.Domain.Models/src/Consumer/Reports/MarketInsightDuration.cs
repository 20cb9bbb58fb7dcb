/*
 * Obsolete. The values mix units: TwoWeeks is 14, OneMonth 1 and OneQuarter 3, so the numbers do
 * not order durations; Unknown is -1 and None 0.
 */
using Torbero.Domain.Models.Json;
using Newtonsoft.Json;

namespace Torbero.Domain.Models.Consumer.Reports
{
    [Obsolete("Use Torbero.Domain.Models.MarketInsights.ReportDuration")]
    [JsonConverter(typeof(TolerantEnumConverter<MarketInsightDuration>))]
    public enum MarketInsightDuration
    {
        Unknown = -1,
        None = 0,
        TwoWeeks = 14,
        OneMonth = 1,
        OneQuarter = 3
    }
}
