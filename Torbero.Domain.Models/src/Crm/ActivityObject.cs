/*
 * Objects a CRM activity can concern, House to Baby numbered 1 to 12. Unknown is -1 and Undefined
 * 0, so a default value is Undefined, not Unknown.
 */
using Torbero.Domain.Models.Json;
using Newtonsoft.Json;

namespace Torbero.Domain.Models.Crm
{
    [JsonConverter(typeof(TolerantEnumConverter<ActivityObject>))]
    public enum ActivityObject
    {
        Unknown = -1,
        Undefined = 0,
        House = 1,
        Boat = 2,
        Car = 3,
        MobileApp = 4,
        BrokerWebsite = 5,
        PropertyTracker = 6,
        Child = 7,
        Birthday = 8,
        Wedding = 9,
        Job = 10,
        Email = 11,
        Baby = 12
    }
}
