/*
 * Whether display is allowed; Unknown is -1, so Prohibited is 0 and the default value.
 */
using Torbero.Domain.Models.Json;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Torbero.Domain.Models.RealEstate
{
    [JsonConverter(typeof(TolerantEnumConverter<DisplayState>))]
    public enum DisplayState
    {
        Unknown = -1,
        Prohibited,
        Allowed
    }
}
