namespace Torbero.Domain.Models.RealEstate
{
    using System.Collections.Generic;

    /// <summary>
    /// Tied to MlsFeature and MlsGroupFeatures for dynamically linking features in the UI.
    /// </summary>
    public class FeatureCategory
    {
        /// <summary>
        /// Gets/Sets the category id.
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Gets/Sets the category name.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Gets/Sets the list of FeatureGroups.
        /// </summary>
        public IList<FeatureGroup> FeatureGroups { get; set; }
    }
}
