/*
 * Short code kinds; Unknown is 0 and the default, and PendingDelete is 4.
 */
using Torbero.Domain.Models.Json;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Torbero.Domain.Models.Roster
{
    [JsonConverter(typeof(TolerantEnumConverter<ShortCodeType>))]
    public enum ShortCodeType
    {
        Unknown = 0,
        UserReserved,
        GeneralPool,
        SystemReserved,
        PendingDelete
    }
}
