namespace Torbero.Domain.Models.RealEstate
{
    using System.Runtime.Serialization;

    /// <summary>
    /// Base entity all Domain classes.
    /// </summary>
    [DataContract]
    public abstract class Entity
    {
        /// <summary>   
        /// Gets or sets the unique internal identifier for the entity.
        /// </summary>
        [DataMember]
        public virtual int Id { get; set; }
    }
}
