/*
 * Holds one listing row for a report email: its status name, address, whole-number price, when the
 * status changed, photo URL and listing id.
 */
using System;

namespace Torbero.Domain.Models.MarketInsights
{
    public class EmailListing
    {
        public string StatusName { get; set; }
        public string Address { get; set; }
        public int Price { get; set; }
        public DateTime StatusChangeDate { get; set; }
        public string PhotoUrl { get; set; }
        public int ListingID { get; set; }
    }
}
