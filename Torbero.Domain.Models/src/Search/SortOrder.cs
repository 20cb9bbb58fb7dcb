/*
 * Sort direction; Unknown is -1, so an unset field holds Default 0, with Asc 1 and Desc 2.
 */
using Torbero.Domain.Models.Json;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Torbero.Domain.Models.Search
{
    [JsonConverter(typeof(TolerantEnumConverter<SortOrder>))]
    public enum SortOrder
    {
        Unknown = -1,
        Default = 0,
        Asc = 1,
        Desc = 2
    }
}
