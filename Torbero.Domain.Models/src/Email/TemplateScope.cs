/*
 * Scope of an email template; Unknown is 0 and the default, and Campaign at 3 follows Owner and
 * Everyone.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Torbero.Domain.Models.Json;

namespace Torbero.Domain.Models.Email
{
    [JsonConverter(typeof(TolerantEnumConverter<TemplateScope>))]
    public enum TemplateScope
    {
        Unknown,
        Owner,
        Everyone,
        Campaign
    }
}
