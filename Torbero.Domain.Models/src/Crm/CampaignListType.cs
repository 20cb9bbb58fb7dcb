/*
 * Campaign list kinds: Inclusion is 0 and the default, and Exclusion is marked obsolete as not
 * supported.
 */
using Torbero.Domain.Models.Json;
using Newtonsoft.Json;

namespace Torbero.Domain.Models.Crm
{
    [JsonConverter(typeof(TolerantEnumConverter<CampaignListType>))]
    public enum CampaignListType
    {
        Unknown = -1,
        Inclusion = 0,
        [Obsolete("Not supported")]
        Exclusion = 1
    }
}
