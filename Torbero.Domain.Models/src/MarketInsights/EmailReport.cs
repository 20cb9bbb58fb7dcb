/*
 * Carries the data for one emailed report: a name, the report date, per-status counts and listing
 * rows, with RecapDate derived as one calendar month before ReportDate.
 */
using System;
using System.Collections.Generic;

namespace Torbero.Domain.Models.MarketInsights
{
    public class EmailReport
    {
        public string Name { get; set; }
        public DateTime ReportDate { get; set; }
        public DateTime RecapDate => ReportDate.AddMonths(-1);
        public IEnumerable<SavedSearchHighlightCount> StatusCounts { get; set; }
        public IEnumerable<EmailListing> Listings { get; set; }
    }
}
