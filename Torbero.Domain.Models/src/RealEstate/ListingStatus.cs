/*
 * Market states of a listing; Unknown is 0 and the default, and Rented and Leased are 5 and 6.
 */
using Torbero.Domain.Models.Json;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Torbero.Domain.Models.RealEstate
{
    [JsonConverter(typeof(TolerantEnumConverter<ListingStatus>))]
    public enum ListingStatus
    {
        Unknown,
        Active,
        Pending,
        OffMarket,
        Sold,
        Rented,
        Leased
    }
}
