/*
 * Reach of a CRM list; Unknown is -1, so zero and the default value mean Broker.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Torbero.Domain.Models.Json;

namespace Torbero.Domain.Models.Crm
{
    [JsonConverter(typeof(TolerantEnumConverter<ListScope>))]
    public enum ListScope
    {
        Unknown = -1,
        Broker,
        Global
    }
}
