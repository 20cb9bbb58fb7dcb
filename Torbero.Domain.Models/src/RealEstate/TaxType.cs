/*
 * Tax kinds; Unknown is 0 and the default, Property 1 and State 2.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Torbero.Domain.Models.Json;

namespace Torbero.Domain.Models.RealEstate
{
    [JsonConverter(typeof(TolerantEnumConverter<TaxType>))]
    public enum TaxType
    {
        Unknown = 0,
        Property,
        State
    }
}
