namespace Torbero.Domain.Models.RealEstate
{
    using System.Runtime.Serialization;

    /// <summary>
    /// Represents a Language in the world.
    /// </summary>
    [DataContract]
    public class Language : Entity
    {
        /// <summary>
        /// Gets/Sets the common name.
        /// </summary>
        [DataMember]
        public string Name { get; set; }

        /// <summary>
        /// Gets/Sets the long description.
        /// </summary>
        [DataMember]
        public string Description { get; set; }
    }
}
