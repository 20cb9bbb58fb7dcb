/*
 * Origin of a CRM label, user or system; Unknown is -1, so the default value is User.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Torbero.Domain.Models.Json;

namespace Torbero.Domain.Models.Crm
{
    [JsonConverter(typeof(TolerantEnumConverter<LabelType>))]
    public enum LabelType
    {
        Unknown = -1,
        User,
        System
    }
}
