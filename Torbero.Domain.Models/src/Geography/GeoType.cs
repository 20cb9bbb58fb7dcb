/*
 * Kinds of geographic area; Unknown is -1 and None at 0 is the default, with State 1 through
 * School 5.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Torbero.Domain.Models.Json;

namespace Torbero.Domain.Models.Geography
{
    [JsonConverter(typeof(TolerantEnumConverter<GeoType>))]
    public enum GeoType
    {
        Unknown = -1,
        None = 0,
        State,
        County,
        Place,
        ZipCode,
        School
    }
}
