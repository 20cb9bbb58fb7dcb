/*
 * Scope of an email campaign; Unknown is 0 here and so the default, unlike ListScope.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Torbero.Domain.Models.Json;

namespace Torbero.Domain.Models.Email
{
    [JsonConverter(typeof(TolerantEnumConverter<CampaignScope>))]
    public enum CampaignScope
    {
        Unknown,
        Owner,
        Everyone
    }
}
