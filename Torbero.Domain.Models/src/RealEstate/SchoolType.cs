/*
 * School levels; Unknown is -1, so None is 0 and the default, then Elementary 1 through Other 4.
 */
using Torbero.Domain.Models.Json;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;

namespace Torbero.Domain.Models.RealEstate
{
    [JsonConverter(typeof(TolerantEnumConverter<SchoolType>))]
    public enum SchoolType
    {
        Unknown = -1,
        None, // Enum sent to client
        Elementary,
        MiddleSchool,
        HighSchool,
        Other
    }
}
