/*
 * States in the Neighborhood models; Unknown is 0 and the default, ConvertedToPropertyTracker is
 * 3.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Torbero.Domain.Models.Json;

namespace Torbero.Domain.Models.Neighborhood
{
    [JsonConverter(typeof(TolerantEnumConverter<Status>))]
    public enum Status
    {
        Unknown,
        Active,
        Unsubscribed,
        ConvertedToPropertyTracker
    }
}
