/*
 * Holds one named date range of report results, with a section each for listed, pending, sold and
 * off-market listings plus an optional PeriodsOfInventory figure.
 */
using System;

namespace Torbero.Domain.Models.MarketInsights
{
    public class ReportPeriod
    {
        public string Name { get; set; }
        public DateTime Begins { get; set; }
        public DateTime Ends { get; set; }
        public double? PeriodsOfInventory { get; set; }
        /// <summary>
        /// All four sections are created with the period, so a new instance never has a null
        /// section.
        /// </summary>
        public ReportSection Listed { get; set; } = new ReportSection();
        public ReportSection Pending { get; set; } = new ReportSection();
        public ReportSection Sold { get; set; } = new ReportSection();
        public ReportSection OffMarket { get; set; } = new ReportSection();
    }
}
