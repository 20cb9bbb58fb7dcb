/*
 * Consumer subscription kinds All, Favorites and SavedSearch, numbered 1 to 3 after Unknown.
 */
using Torbero.Domain.Models.Json;
using Newtonsoft.Json;

namespace Torbero.Domain.Models.Consumer
{
    [JsonConverter(typeof(TolerantEnumConverter<SubscriptionType>))]
    public enum SubscriptionType
    {
        Unknown = 0,
        All,
        Favorites,
        SavedSearch
    }
}
