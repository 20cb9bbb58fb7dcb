/*
 * Kinds of email address; here Unknown is 0 and therefore the default value, with Home at 1.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Torbero.Domain.Models.Json;

namespace Torbero.Domain.Models.Crm
{
    [JsonConverter(typeof(TolerantEnumConverter<EmailType>))]
    public enum EmailType
    {
        Unknown = 0,
        Home,
        Work,
        Other
    }
}
