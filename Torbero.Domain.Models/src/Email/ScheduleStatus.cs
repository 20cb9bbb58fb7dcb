/*
 * Scheduled email outcomes; values match SequenceStatus from None at 0 to Sent at 3, with
 * Scheduled added at 4.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Torbero.Domain.Models.Json;

namespace Torbero.Domain.Models.Email
{
    [JsonConverter(typeof(TolerantEnumConverter<ScheduleStatus>))]
    public enum ScheduleStatus
    {
        None,
        Failed,
        Partial,
        Sent,
        Scheduled
    }
}
