using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Torbero.Domain.Models.Json;

namespace Torbero.Domain.Models.Crm
{
    [JsonConverter(typeof(TolerantEnumConverter<SharingScope>))]
    public enum SharingScope
    {
        /// <summary>
        /// Owner must stay at 0 so a default SharingScope means Owner.
        /// </summary>
        Unknown = -1, // Must remain negative or return to default(enum)
        Owner,
        Group,
        Everyone
    }
}
