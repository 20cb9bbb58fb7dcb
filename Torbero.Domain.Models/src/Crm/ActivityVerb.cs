/*
 * CRM activity verbs, Bought through Had numbered 1 to 12. Unknown is -1 and Undefined, at 0, is
 * the default.
 */
using Torbero.Domain.Models.Json;
using Newtonsoft.Json;

namespace Torbero.Domain.Models.Crm
{
    [JsonConverter(typeof(TolerantEnumConverter<ActivityVerb>))]
    public enum ActivityVerb
    {
        Unknown = -1,
        Undefined = 0,
        Bought = 1,
        Sold = 2,
        Registered = 3,
        Downloaded = 4,
        Completed = 5,
        Parented = 6,
        Changed = 7,
        Celebrates = 8,
        Opened = 9,
        Clicked = 10,
        Unsubscribed = 11,
        Had = 12
    }
}
