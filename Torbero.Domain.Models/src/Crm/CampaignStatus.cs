/*
 * Lifecycle states of a CRM campaign, serialized through TolerantEnumConverter; Unknown is -1, so
 * an unset field, being zero, holds Active.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Torbero.Domain.Models.Json;

namespace Torbero.Domain.Models.Crm
{
    [JsonConverter(typeof(TolerantEnumConverter<CampaignStatus>))]
    public enum CampaignStatus
    {
        Unknown = -1,
        Active,
        Paused,
        Archived,
        Deleted
    }
}
