/*
 * Describes one market insights report for a saved search and delivery date, grouping its results
 * into categories by property type in two separate lists, the regular one and LongRange.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Torbero.Domain.Models.Consumer;

namespace Torbero.Domain.Models.MarketInsights
{
    public class Report
    {
        public DateTime DeliveryDate { get; set; }
        public SavedSearch SavedSearch { get; set; }

        /// <summary>
        /// Both lists start empty with room for one category; ToString leaves them out, printing
        /// only the runtime type name, DeliveryDate and SavedSearch.
        /// </summary>
        public List<ReportCategory> Categories { get; set; } = new List<ReportCategory>(1);
        public List<ReportCategory> LongRange { get; set; } = new List<ReportCategory>(1);

        public override string ToString()
        {
            var builder = new StringBuilder();

            builder.AppendLine(base.ToString());
            builder.AppendLine($"{nameof(DeliveryDate)}: {DeliveryDate}");
            builder.AppendLine($"{nameof(SavedSearch)}: {SavedSearch}");

            return builder.ToString();
        }
    }
}
