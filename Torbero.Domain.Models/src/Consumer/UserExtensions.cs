/*
 * Keeps a user's recently viewed list at no more than ten entries, newest first, either refreshing
 * the time of a listing already present or adding a new entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Torbero.Domain.Models.Consumer
{
    public static class UserExtensions
    {
        public static ConsumerUser AddRecentlyViewedListing(this ConsumerUser value, int listingId)
        {
            var now = DateTime.UtcNow;
            if (value == null)
            {
                return null;
            }
            // Copies into a new list so that a null collection acts as empty. The entry objects
            // are shared, so refreshing one also changes it in the old collection.
            var recentlyViewedListings = new List<RecentlyViewedListing>();
            if (value.RecentlyViewedListings != null)
            {
                recentlyViewedListings.AddRange(value.RecentlyViewedListings);
            }
            // Only the first entry with this id is refreshed.
            var existing = recentlyViewedListings.Where(l => l.ListingId == listingId).FirstOrDefault();
            if (existing == null)
            {
                recentlyViewedListings.Add(new RecentlyViewedListing
                {
                    DateTime = now,
                    ListingId = listingId
                });
            }
            else
            {
                existing.DateTime = now;
            }

            // With ten entries and an unseen listing, eleven exist and the oldest is dropped. Take
            // is deferred, so the property holds a query that re-sorts the local list each time it
            // is enumerated. OrderByDescending is stable, so equal times keep their list order.
            var refreshed = recentlyViewedListings.OrderByDescending(l => l.DateTime).Take(10);
            value.RecentlyViewedListings = refreshed;
          return value;
        }
    }
}
