/*
 * Extends map bounds with a saved search's highlight figures: a polygon outline, the report and
 * recap dates, and counts for new, active, pending and sold listings, each beside a fixed display
 * label.
 */
using System;
using System.Collections.Generic;
using Torbero.Domain.Models.Geography;

namespace Torbero.Domain.Models.MarketInsights
{
    public class SavedSearchHighlights : Bounds
    {
        public IEnumerable<IEnumerable<LatLong>> PolygonPoints { get; set; }

        /// <summary>
        /// Built anew on every read from the MapCenterLat and MapCenterLng values inherited from
        /// Bounds, so changing the returned object does not move the center.
        /// </summary>
        public LatLong MapCenter => new LatLong
        {
            Lat = MapCenterLat,
            Lng = MapCenterLng
        };

        public string Name { get; set; }
        public DateTime ReportDate { get; set; }
        /// <summary>
        /// AddMonths clamps the day to the month's end, so a ReportDate on the 31st gives the 30th
        /// when the month before has 30 days.
        /// </summary>
        public DateTime RecapDate => ReportDate.AddMonths(-1);
        public string NewStatus => "New Listings";
        public int NewListingsCount { get; set; }
        public string ActiveStatus => "Active Inventory";
        public int ActiveInventory { get; set; }
        public string PendingStatus => "Reported Pending";
        public int PendingCount { get; set; }
        public string SoldStatus => "Sold Listings";
        public int SoldCount { get; set; }
        public IEnumerable<SavedSearchHighlightCount> StatusCounts { get; set; }
    }
}
