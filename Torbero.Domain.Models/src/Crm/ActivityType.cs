/*
 * Origin of a CRM activity: User at 0, the default, or System at 1.
 */
using Torbero.Domain.Models.Json;
using Newtonsoft.Json;

namespace Torbero.Domain.Models.Crm
{
    [JsonConverter(typeof(TolerantEnumConverter<ActivityType>))]
    public enum ActivityType
    {
        Unknown = -1,
        User = 0,
        System = 1
    }
}
