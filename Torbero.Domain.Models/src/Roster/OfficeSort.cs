/*
 * Office list sort keys; Unknown is 0 and the default, then Distance, Name and State.
 */
using Torbero.Domain.Models.Json;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Torbero.Domain.Models.Roster
{
    [JsonConverter(typeof(TolerantEnumConverter<OfficeSort>))]
    public enum OfficeSort
    {
        Unknown = 0,
        Distance,
        Name,
        State
    }
}
