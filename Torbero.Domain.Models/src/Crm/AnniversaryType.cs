/*
 * Anniversary recurrence: None 0, Monthly 1 and Annual 2, with Unknown at -1.
 */
using Torbero.Domain.Models.Json;
using Newtonsoft.Json;

namespace Torbero.Domain.Models.Crm
{
    [JsonConverter(typeof(TolerantEnumConverter<AnniversaryType>))]
    public enum AnniversaryType
    {
        Unknown = -1,
        None = 0,
        Monthly = 1,
        Annual = 2
    }
}
