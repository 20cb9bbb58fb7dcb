/*
 * Compliance levels; Unknown is -1, so None is 0 and the default, All 1, ReadLevelOnly 2.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Torbero.Domain.Models.Json;

namespace Torbero.Domain.Models.RealEstate
{
    [JsonConverter(typeof(TolerantEnumConverter<ComplianceLevelType>))]
    public enum ComplianceLevelType
    {
        Unknown = -1,
        None,
        All,
        ReadLevelOnly
    }
}
