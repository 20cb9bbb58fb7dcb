/*
 * Pairs a status name with its count.
 */
namespace Torbero.Domain.Models.MarketInsights
{
    public class SavedSearchHighlightCount
    {
        public int Count { get; set; }
        public string StatusName { get; set; }
    }
}
