/*
 * Property kinds; Unknown is -1, so SingleFamilyHome is 0 and the default value, and Other is 8.
 */
using Torbero.Domain.Models.Json;
using Newtonsoft.Json;

namespace Torbero.Domain.Models.RealEstate
{
    [JsonConverter(typeof(TolerantEnumConverter<PropertyType>))]
    public enum PropertyType
    {
        Unknown = -1, // Must be 0 or lower
        SingleFamilyHome,
        CondoOrTownhouse,
        Land,
        Commercial,
        MultiFamily,
        Manufactured,
        BusinessOpportunity,
        FarmAndRanch,
        Other
    }
}
