namespace Torbero.Domain.Models.Roster
{
    /// <summary>
    /// HasImage limits results to users with an image when true; OfficeId is optional and null
    /// leaves office filtering off.
    /// </summary>
    public class UserSearchCriteria : BaseSearchCriteria
    {
        public bool HasImage { get; set; }

        /// <summary>
        /// Specifies how the search results should be sorted.
        /// </summary>
        public UserSort SortOrder { get; set; }

        public int? OfficeId { get; set; }
    }
}
