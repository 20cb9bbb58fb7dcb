/*
 * Kinds of agent mapping; Unknown is -1, so Mls is 0 and the default value.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Torbero.Domain.Models.Json;

namespace Torbero.Domain.Models.RealEstate
{
    [JsonConverter(typeof(TolerantEnumConverter<AgentMappingType>))]
    public enum AgentMappingType
    {
        Unknown = -1,
        Mls,
        Override
    }
}
