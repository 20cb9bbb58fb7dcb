/*
 * States a CRM contact can be in; Unknown is -1, so zero and the default value mean Active.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Torbero.Domain.Models.Json;

namespace Torbero.Domain.Models.Crm
{
    [JsonConverter(typeof(TolerantEnumConverter<ContactStatus>))]
    public enum ContactStatus
    {
        Unknown = -1,
        Active,
        Archived,
        Deleted
    }
}
