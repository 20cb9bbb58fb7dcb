/*
 * Gives the listing statuses treated as public: Active, Pending and Sold. Each call builds a new
 * array, so no caller shares it.
 */
using System.Collections.Generic;

namespace Torbero.Domain.Models.RealEstate
{
    public static class ListingStatusFactory
    {
        /// <summary>
        /// Gets the public enumerable.
        /// </summary>
        /// <returns>IEnumerable&lt;ListingStatus&gt;.</returns>
        public static IEnumerable<ListingStatus> Public() => new[]
        {
            ListingStatus.Active,
            ListingStatus.Pending,
            ListingStatus.Sold
        };
    }
}
