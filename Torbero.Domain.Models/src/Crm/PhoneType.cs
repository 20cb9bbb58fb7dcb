/*
 * Kinds of phone number; Unknown is 0 and the default, Cell is 1 and Other 5.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Torbero.Domain.Models.Json;

namespace Torbero.Domain.Models.Crm
{
    [JsonConverter(typeof(TolerantEnumConverter<PhoneType>))]
    public enum PhoneType
    {
        Unknown = 0,
        Cell,
        Home,
        Work,
        Fax,
        Other
    }
}
