/*
 * Delivery states of a CRM email; Unknown is -1, so the default is None at 0, and Pending,
 * declared last, is 8.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Torbero.Domain.Models.Json;

namespace Torbero.Domain.Models.Crm
{
    [JsonConverter(typeof(TolerantEnumConverter<EmailStatus>))]
    public enum EmailStatus
    {
        Unknown = -1,
        None,
        Scheduled,
        Queued,
        Ready,
        Sending,
        Sent,
        Failed,
        Deleted,
        Pending
    }
}
