/*
 * Search sort fields with explicit values; Unknown is -1 and Default is 0, so an unset field holds
 * Default.
 */
using Torbero.Domain.Models.Json;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Torbero.Domain.Models.Search
{
    [JsonConverter(typeof(TolerantEnumConverter<SortField>))]
    public enum SortField
    {
        Unknown = -1,
        Default = 0,
        Price = 1,
        ListDate = 2,
        Beds = 3,
        Baths = 4,
        Sqft = 5,
        LotSize = 6,
        Status = 7,
        Zip = 8
    }
}
