/*
 * Template states; Unknown is 0 and the default, Active 1 and Deleted 2.
 */
using Torbero.Domain.Models.Json;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Torbero.Domain.Models.Email
{
    [JsonConverter(typeof(TolerantEnumConverter<TemplateStatus>))]
    public enum TemplateStatus
    {
        Unknown,
        Active,
        Deleted
    }
}
