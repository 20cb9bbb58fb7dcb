using Torbero.Domain.Models.MarketInsights;
using Newtonsoft.Json.Converters;

namespace Torbero.Domain.Models.Search
{
    /// <summary>
    ///     Result containing market insights requested
    /// </summary>
    public class MarketInsightsResult
    {
        /// <summary>
        /// Report is null until the search fills it.
        /// </summary>
        public Report MarketInsights { get; set; }

        public int ListingCount { get; set; }

        /// <summary>
        ///     Status of the request
        /// </summary>
        [Newtonsoft.Json.JsonConverter(typeof(StringEnumConverter))]
        public ResultStatus Status { get; set; } = ResultStatus.Error;
    }
}
