using Torbero.Domain.Models.Geography;

namespace Torbero.Domain.Models.Roster
{
    /// <summary>
    /// Parameters to use for pagination and filtering team search results.
    /// </summary>
    public class TeamSearchCriteria : BaseSearchCriteria
    {
        /// <summary>
        /// Specifies wether or not you only want teams that have an image to be returned.
        /// </summary>
        public bool HasImage { get; set; }

        /// <summary>
        /// Specifies how the search results should be sorted.
        /// </summary>
        public TeamSort SortOrder { get; set; }

        /// <summary>
        /// Specifies geospatial boundary to limit search results to.
        /// </summary>
        public Bounds Bounds { get; set; }
    }
}
