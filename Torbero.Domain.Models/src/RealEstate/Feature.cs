namespace Torbero.Domain.Models.RealEstate
{
    using System.Collections.Generic;

    /// <summary>
    /// Common entity for persisting Feature data.
    /// </summary>
    public class Feature
    {
        /// <summary>
        /// Gets/Sets the Id.
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Gets/Sets the name for the feature.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Features may form nested lists; this carries no summary, unlike the other members.
        /// </summary>
        public IList<Feature> Features { get; set; }
    }
}
