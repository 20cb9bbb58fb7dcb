/*
 * Override states; Unknown is 0 and the default, so None at 1 is a distinct, explicit value.
 */
using Torbero.Domain.Models.Json;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Torbero.Domain.Models.RealEstate
{
    [JsonConverter(typeof(TolerantEnumConverter<OverrideState>))]
    public enum OverrideState
    {
        Unknown,
        None,
        Defined,
        Included
    }
}
