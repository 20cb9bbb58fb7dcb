/*
 * Common search filters: name text, an optional radius in miles around a LatLong, and designation
 * and language id lists. IsPublic starts true, and OfficeSearchCriteria builds on these filters.
 */
namespace Torbero.Domain.Models.Roster
{
    using System.Collections.Generic;
    using Geography;

    public class BaseSearchCriteria
    {
        public string Name { get; set; } = string.Empty;

        public int? RadiusInMiles { get; set; }

        public LatLong Location { get; set; }

        public IEnumerable<int> Designation { get; set; } = new List<int>();

        public IEnumerable<int> Language { get; set; } = new List<int>();

        public bool IsPublic { get; set; } = true;
    }
}
