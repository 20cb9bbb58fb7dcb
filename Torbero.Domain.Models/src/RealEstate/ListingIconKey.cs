/*
 * Holds the values that Listing.IconKey picks from. It first takes a base key from the status,
 * then may replace it with New, OpenHouse or OpenHouseNew. Last, it may swap that key for a
 * Favorite or Tour form.
 */
namespace Torbero.Domain.Models.RealEstate
{
    public enum ListingIconKey
    {
        Active = 2,
        /// <summary>
        /// Tour forms apply only if no Favorite form matched, because the Favorite switch returns
        /// first.
        /// </summary>
        ActiveTour = 3,
        Cancelled = 4,
        Expired = 5,
        New = 6,
        NewTour = 7,
        Offmarket = 8,
        OpenHouse = 9,
        OpenHouseTour = 10,
        Pending = 11,
        PendingTour = 12,
        Sold = 13,
        SoldTour = 14,
        SoldFavorite = 228,
        ActiveFavorite = 238,
        CancelledFavorite = 239,
        ExpiredFavorite = 240,
        NewFavorite = 241,
        OffmarketFavorite = 242,
        OpenHouseFavorite = 243,
        PendingFavorite = 244,
        NewOnMarket = 245,
        OpenHouseNew = 246,
        Unknown = 9999,
    }
}
