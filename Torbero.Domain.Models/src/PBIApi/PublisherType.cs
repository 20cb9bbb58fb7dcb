/*
 * Publishers in the PBI API models; Unknown is 0 and the default, Listing 1, SendGrid 2.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Torbero.Domain.Models.Json;

namespace Torbero.Domain.Models.PBIApi
{
    [JsonConverter(typeof(TolerantEnumConverter<PublisherType>))]
    public enum PublisherType
    {
        Unknown,
        Listing,
        SendGrid
    }
}
