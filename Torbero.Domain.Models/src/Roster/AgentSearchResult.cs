/*
 * Pairs an agent profile tile with a nullable distance in miles.
 */
namespace Torbero.Domain.Models.Roster
{
    public class AgentSearchResult
    {
        public decimal? DistanceInMiles { get; set; }

        public AgentTile Profile { get; set; }
    }
}
