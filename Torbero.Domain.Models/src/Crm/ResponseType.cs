using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Torbero.Domain.Models.Json;

namespace Torbero.Domain.Models.Crm
{
    /// <summary>
    /// Numbers are explicit; new members should take new numbers and existing ones must not change.
    /// </summary>
    [JsonConverter(typeof(TolerantEnumConverter<ResponseType>))]
    public enum ResponseType
    {
        /// <summary>
        /// Default
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// Maps to open
        /// </summary>
        Open = 1,

        /// <summary>
        /// Maps to click
        /// </summary>
        Click = 2,

        /// <summary>
        /// Maps to bounce
        /// </summary>
        Bounce = 3,

        /// <summary>
        /// Actually a processed webhook event (http://sendgrid.com/docs/API_Reference/Event_Webhook/event.html#-Processed)
        /// </summary>
        Send = 4,

        /// <summary>
        /// Maps to unsubscribed
        /// </summary>
        Unsubscribe = 5,

        /// <summary>
        /// Values 6 to 11 continue the explicit numbering; keep them stable.
        /// </summary>
        Processed = 6,

        Dropped = 7,

        Delivered = 8,

        Deferred = 9,

        UniqueOpen = 10,

        UniqueClick = 11

    }
}
