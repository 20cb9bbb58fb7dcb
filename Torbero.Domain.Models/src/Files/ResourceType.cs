/*
 * Kinds of resource in the Files models; Unknown is -1, so Account is 0 and the default.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Torbero.Domain.Models.Json;

namespace Torbero.Domain.Models.Files
{
    [JsonConverter(typeof(TolerantEnumConverter<ResourceType>))]
    public enum ResourceType
    {
        Unknown = -1,
        Account,
        Document,
        Office,
        Listing,
        Team
    }
}
