/*
 * Gathers a consumer's counts for favorites, saved searches and recently viewed listings, along
 * with the latest favorite listing and two saved searches.
 */
using Torbero.Domain.Models.RealEstate;

namespace Torbero.Domain.Models.Consumer
{
    public class Statistics
    {
        public int FavoriteCount { get; set; }
        public int FavoriteCountNew { get; set; }
        public Listing FavoriteLatestListing { get; set; }
        /// <summary>
        /// Held as a string rather than a DateTime, so its format is whatever the producer wrote.
        /// </summary>
        public string FavoriteLatestDateTime { get; set; }
        public int SavedSearchCount { get; set; }
        public int SavedSearchNotificationCount { get; set; }
        public int SavedSearchMarketInsightCount { get; set; }
        public SavedSearch SavedSearchLatest { get; set; }
        public SavedSearch SavedSearchMarketInsight { get; set; }

        public int RecentlyViewedCount { get; set; }
    }
}
