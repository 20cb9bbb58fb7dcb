/*
 * Kinds of CRM campaign; with Unknown at -1, Scheduled takes 0 and is the default value.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Torbero.Domain.Models.Json;

namespace Torbero.Domain.Models.Crm
{
    [JsonConverter(typeof(TolerantEnumConverter<CampaignType>))]
    public enum CampaignType
    {
        Unknown = -1,
        Scheduled,
        Sequenced,
        SendOnce
    }
}
