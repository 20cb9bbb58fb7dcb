/*
 * View and favorite counts for the From to To period, kept in public fields.
 */
using System;

namespace Torbero.Domain.Models.SellerReport
{
    public class SellerReportHighlight
    {
        public int Views;
        public int Favorites;
        public DateTimeOffset From;
        public DateTimeOffset To;
    }
}
