/*
 * Holds a map search's listings, offices found and an error message, all as internal properties.
 */
using System.Collections.Generic;
using Torbero.Domain.Models.RealEstate;
using Torbero.Domain.Models.Roster;
using Newtonsoft.Json;

namespace TORBERO.Mobile.Shared.Models
{
    internal class MapSearchResponse
    {
        internal IEnumerable<Listing> Listings { get; set; }


        internal IEnumerable<OfficeFound> OfficesFound { get; set; }


        internal string ErrorMessage { get; set; }
    }
}
