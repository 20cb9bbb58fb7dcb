namespace Torbero.Domain.Models.RealEstate
{
    using System.Collections.Generic;

    /// <summary>
    /// Subgroup for a FeatureCategory.
    /// </summary>
    public class FeatureGroup
    {
        /// <summary>
        /// Gets/Sets the feature group Id.
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Gets/Sets the feature group name.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Gets/Sets the list of Features.
        /// </summary>
        public IList<Feature> Features { get; set; }
    }
}
