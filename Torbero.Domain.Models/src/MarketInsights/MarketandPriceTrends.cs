/*
 * Holds, for one date, the counts of active, pending, new and sold listings.
 */
using System;

namespace Torbero.Domain.Models.MarketInsights
{
    public class MarketandPriceTrends
    {
        public int Active { get; set; }
        public int Pending { get; set; }
        public int New { get; set; }
        public int Sold { get; set; }
        public DateTime Date { get; set; }
    }
}
