/*
 * Holds two forms of a listing's status and price history. ListingActivityEvent is the form that
 * Listing.ListingActivity holds, with typed event and status. ListingActivityEventMapper is a
 * flatter row with plain int codes and separate list and sold prices.
 */
using System;

namespace Torbero.Domain.Models.RealEstate
{
    public class ListingActivityEvent
    {
        public DateTime? Date { get; set; }
        public int? Price { get; set; }

        /// <summary>
        /// Event type, see ListingHistoryEvents
        /// </summary>
        public ListingHistoryEvent EventType { get; set; }
        public ListingStatus Status { get; set; }
        public string StatusName { get; set; }
    }

    public class ListingActivityEventMapper
    {
        public int ListingID { get; set; }
        /// <summary>
        /// This is a plain int here, while ListingActivityEvent types the same idea as
        /// ListingHistoryEvent.
        /// </summary>
        public int EventType { get; set; }
        public int? ListPrice { get; set; }
        public int? SoldPrice { get; set; }
        public DateTime? UpdateDate { get; set; }
        public int StatusCategoryID { get; set; }
        public string StatusName { get; set; }
    }
}
