/*
 * Holds an action count for one listing in one grouped period at a given time, and the count may
 * be null.
 */
using System;

namespace Torbero.Domain.Models.Consumer.Reports
{
    public class SellerReportFavoriteActivity
    {
        public SellerReportActivityGroupBy Period { get; set; }

        public DateTime DateTime { get; set; }

        public int ListingId { get; set; }

        public int? Actions { get; set; }
    }
}
