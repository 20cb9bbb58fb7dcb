/*
 * Target kinds: ConsumerUser at 1 and Listing at 2, after Unknown at zero.
 */
using Torbero.Domain.Models.Json;
using Newtonsoft.Json;

namespace Torbero.Domain.Models.Api
{
    [JsonConverter(typeof(TolerantEnumConverter<TargetType>))]
    public enum TargetType
    {
        Unknown = 0,
        ConsumerUser,
        Listing
    }
}
