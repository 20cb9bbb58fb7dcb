/*
 * CRM address kinds Home, Work and Other, numbered 1 to 3 after Unknown.
 */
using Torbero.Domain.Models.Json;
using Newtonsoft.Json;

namespace Torbero.Domain.Models.Crm
{
    [JsonConverter(typeof(TolerantEnumConverter<AddressType>))]
    public enum AddressType
    {
        Unknown = 0,
        Home,
        Work,
        Other
    }
}
