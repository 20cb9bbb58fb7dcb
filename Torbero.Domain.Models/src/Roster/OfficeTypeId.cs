/*
 * Office types with explicit ids from Unknown 0 to Vendor 5; Unknown is the default value.
 */
using Torbero.Domain.Models.Json;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Torbero.Domain.Models.Roster
{
    [JsonConverter(typeof(TolerantEnumConverter<OfficeTypeId>))]
    public enum OfficeTypeId
    {
        Unknown = 0,
        Sales = 1,
        Department = 2,
        Corporate = 3,
        MLS = 4,
        Vendor = 5
    }
}
