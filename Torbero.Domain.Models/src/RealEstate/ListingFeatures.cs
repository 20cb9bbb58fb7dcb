using Torbero.Domain.Models.Contracts;
using System.Runtime.Serialization;

namespace Torbero.Domain.Models.RealEstate
{
    /// <summary>
    /// A collection of feature categories describing various features (details) of the listing.
    /// </summary>
    [System.Runtime.Serialization.DataContract]
    public class ListingFeatures : IIdentifiable<int>
    {
        /// <summary>
        /// Gets or sets the listing identifier.
        /// </summary>
        /// <value>The listing identifier.</value>
        [System.Runtime.Serialization.DataMember]
        public int ListingId { get; set; } = default(int);

        /// <summary>
        /// Gets or sets the feature categories.
        /// </summary>
        /// <value>The feature categories.</value>
        [System.Runtime.Serialization.DataMember]
        public System.Collections.Generic.IList<FeatureCategory> FeatureCategories { get; set; } = default(System.Collections.Generic.IList<FeatureCategory>);

        /// <summary>
        /// Gets or sets the identifier.
        /// </summary>
        /// <value>The identifier.</value>
        [System.Runtime.Serialization.DataMember]
        public int Id { get; set; } =default(int);
    }
}
