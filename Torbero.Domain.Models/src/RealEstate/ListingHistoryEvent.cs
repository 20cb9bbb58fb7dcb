/*
 * Kinds of listing history entry; Unknown is -1, so Listed is 0 and the default, and
 * PriceAndStatusChange is its own member, not a flag combination.
 */
using Torbero.Domain.Models.Json;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Torbero.Domain.Models.RealEstate
{
    [JsonConverter(typeof(TolerantEnumConverter<ListingHistoryEvent>))]
    public enum ListingHistoryEvent
    {
        Unknown = -1,
        Listed,
        PriceChange,
        StatusChange,
        PriceAndStatusChange,
        SoldPriceChange
    }
}
