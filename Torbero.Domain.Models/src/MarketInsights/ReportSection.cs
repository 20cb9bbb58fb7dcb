/*
 * Pairs a listing count with int price aggregates that are created up front.
 */
namespace Torbero.Domain.Models.MarketInsights
{
    public class ReportSection
    {
        public int Count { get; set; }
        public ReportAggregates<int> Price { get; set; } = new ReportAggregates<int>();
    }
}
