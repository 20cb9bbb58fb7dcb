namespace Torbero.Domain.Models.RealEstate
{
    using Torbero.Domain.Models.RealEstate.Media;

    using System.Collections.Generic;
    using System.Runtime.Serialization;

    /// <summary>
    /// Common entity for modeling brokers with associated advertisers, offices and Assets.
    /// </summary>
    [DataContract]
    public class Broker : Entity
    {
        /// <summary>
        /// Gets/Sets the first name of agent.  May be encoded.
        /// </summary>
        [DataMember]
        public string FirstName { get; set; }

        /// <summary>
        /// Gets/Sets the MiddleInitial which may be null if MiddleName is null;
        /// </summary>
        [DataMember]
        public char? MiddleInitial { get; set; }

        /// <summary>
        /// Gets/Sets the last name of agent.  May be encoded.
        /// </summary>
        [DataMember]
        public string LastName { get; set; }

        /// <summary>
        /// Gets/Sets the login name or email address used or validation of an agent.
        /// However, this name may have been encrypted for display.
        /// </summary>
        [DataMember]
        public string UserName { get; set; }

        /// <summary>
        /// Gets/Sets the associated <see cref="Office">Office</see>'s Id.
        /// </summary>
        [DataMember]
        public int? OfficeId { get; set; }

        /// <summary>
        /// Gets/Sets the Address.
        /// </summary>
        [DataMember]
        public Address Address { get; set; }

        /// <summary>
        /// Gets/Sets the Welcome message to display as Agent is highlighted (can be null).
        /// </summary>
        [DataMember]
        public string WelcomeMessage { get; set; }

        /// <summary>
        /// Gets/Sets the (optional) Tag Line for an Agent.
        /// </summary>
        [DataMember]
        public string TagLine { get; set; }

        /// <summary>
        /// Gets/Sets the agents Title.
        /// </summary>
        [DataMember]
        public string Title { get; set; }

        /// <summary>
        /// Gets/Sets the photo for an agent.
        /// </summary>
        [DataMember]
        public MediaLink Photo { get; set; }

        /// <summary>
        /// Gets/Sets a list of <see cref="PhoneNumber"/>s.
        /// </summary>
        [DataMember]
        public IList<PhoneNumber> ContactNumbers { get; set; }

        /// <summary>
        /// Gets/Sets the Agent's web site.
        /// </summary>
        [DataMember]
        public string WebSiteUrl { get; set; }

        /// <summary>
        /// Gets/Sets the Mls Identifier for the agent.
        /// </summary>
        [DataMember]
        public string MlsIdentifier { get; set; }

        /// <summary>
        /// Gets/Sets the email address for an agent.
        /// </summary>
        [DataMember]
        public string Email { get; set; }

        /// <summary>
        /// Gets/Sets the broker's market area.
        /// </summary>
        [DataMember]
        public string MarketArea { get; set; }

        /// <summary>
        /// Gets/Sets the broker's certifications and designations.
        /// </summary>
        [DataMember]
        public IList<Designation> Designations { get; set; }

        /// <summary>
        /// Gets/Sets the broker's public links.
        /// </summary>
        [DataMember]
        public IList<MediaLink> PublicLinks { get; set; }
    }
}
