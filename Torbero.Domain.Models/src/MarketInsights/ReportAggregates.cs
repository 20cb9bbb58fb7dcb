/*
 * Minimum, average, median and maximum of one value type; as int, Average and Median hold whole
 * numbers.
 */
namespace Torbero.Domain.Models.MarketInsights
{
    public class ReportAggregates<T> where T : struct
    {
        public T Min { get; set; }
        public T Average { get; set; }
        public T Median { get; set; }
        public T Max { get; set; }
    }
}
