/*
 * Pairs a listing id with the time it was last viewed.
 */
using System;
namespace Torbero.Domain.Models.Consumer
{
    public class RecentlyViewedListing
    {
        public int ListingId { get; set; }

        public DateTime DateTime { get; set; }
    }
}
