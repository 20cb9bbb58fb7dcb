namespace Torbero.Domain.Models.RealEstate
{
    using Torbero.Domain.Models.RealEstate.Media;

    using System.Runtime.Serialization;

    /// <summary>
    /// Wrapper for any specialty certification or accreditation mapped
    /// to an Agent or Office.
    /// </summary>
    [DataContract]
    public class Designation : Entity
    {
        /// <summary>
        /// Gets/Sets a friendly name of the designation.
        /// </summary>
        [DataMember]
        public string Name { get; set; }

        /// <summary>
        /// Gets/Sets the abbreviation of the designation.
        /// </summary>
        [DataMember]
        public string Abbreviation { get; set; }

        /// <summary>
        /// Gets/Sets the logo or wrapper of the designation.
        /// </summary>
        [DataMember]
        public MediaLink Logo { get; set; }
    }
}
