/*
 * Email-side campaign states; unlike Crm.CampaignStatus, Unknown is 0, so Active is 1, and there
 * is no Archived.
 */
using Torbero.Domain.Models.Json;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Torbero.Domain.Models.Email
{
    [JsonConverter(typeof(TolerantEnumConverter<CampaignStatus>))]
    public enum CampaignStatus
    {
        Unknown,
        Active,
        Paused,
        Deleted
    }
}
