/*
 * Outcome of a sequenced email send; None is 0 and the default, Partial 2, Sent 3.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Torbero.Domain.Models.Json;

namespace Torbero.Domain.Models.Email
{
    [JsonConverter(typeof(TolerantEnumConverter<SequenceStatus>))]
    public enum SequenceStatus
    {
        None,
        Failed,
        Partial,
        Sent
    }
}
