/*
 * Email-side campaign kinds; Unknown is 0 and Sequenced precedes Scheduled, the reverse of
 * Crm.CampaignType.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Torbero.Domain.Models.Json;

namespace Torbero.Domain.Models.Email
{
    [JsonConverter(typeof(TolerantEnumConverter<CampaignType>))]
    public enum CampaignType
    {
        Unknown,
        Sequenced,
        Scheduled,
        SendOnce
    }
}
