/*
 * Adds a sort order and map bounds to the shared search filters.
 */
namespace Torbero.Domain.Models.Roster
{
    using Geography;

    public class OfficeSearchCriteria: BaseSearchCriteria
    {
        public OfficeSort SortOrder { get;set; }

        public Bounds Bounds { get; set; }
    }
}
