/*
 * CRM activity status; Active is 0 and so the default. Each member also carries EnumMember for
 * data-contract serialization.
 */
using Torbero.Domain.Models.Json;
using Newtonsoft.Json;
using System.Runtime.Serialization;

namespace Torbero.Domain.Models.Crm
{
    [JsonConverter(typeof(TolerantEnumConverter<ActivityStatus>))]
    [DataContract]
    public enum ActivityStatus
    {
        [EnumMember]
        Unknown = -1,
        [EnumMember]
        Active = 0,
        [EnumMember]
        Dismissed = 1,
        [EnumMember]
        Deleted = 2
    }
}
