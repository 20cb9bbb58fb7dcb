/*
 * Mobile platform: Unknown is 0, iOS 1 and Android 2.
 */
using Torbero.Domain.Models.Json;
using Newtonsoft.Json;

namespace Torbero.Domain.Models.Api
{
    [JsonConverter(typeof(TolerantEnumConverter<MobileOS>))]
    public enum MobileOS
    {
        Unknown = 0,
        iOS = 1,
        Android = 2
    }
}
