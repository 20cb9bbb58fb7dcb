/*
 * Pairs an office with a nullable distance in miles.
 */
namespace Torbero.Domain.Models.Roster
{
    public class OfficeFound
    {
        public decimal? DistanceInMiles { get; set; }

        public Office Office { get; set; }
    }
}
