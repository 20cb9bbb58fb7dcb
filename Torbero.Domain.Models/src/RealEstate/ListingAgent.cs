namespace Torbero.Domain.Models.RealEstate
{
    /// <summary>
    /// Links one agent to one listing. ListingAgentTypeId distinguishes the main agent from
    /// co-agents.
    /// </summary>
    public class ListingAgent
    {
        /// <summary>
        /// Gets the id of the listing agent.
        /// </summary>
        public virtual long ListingAgentId { get; set; }

        /// <summary>
        /// Reference to a user. Must be in database.
        /// </summary>
        public int? AgentId { get; set; } = default(int?);

        /// <summary>
        /// The mls assigned id of the agent.
        /// </summary>
        public string AgentMlsId { get; set; } = default(string);

        /// <summary>
        /// The listing this agent record belongs to.
        /// </summary>
        public int ListingId { get; set; }

        /// <summary>
        /// 1 = main, 2 = co etc, must be in Listing agent types.
        /// </summary>
        public short ListingAgentTypeId { get; set; } = default(short);

        /// <summary>
        /// The team id this listing agent is making this request from, if any.
        /// </summary>
        public int? TeamId { get; set; } = default(int?);
    }
}
