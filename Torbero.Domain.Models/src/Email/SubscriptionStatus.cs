using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Torbero.Domain.Models.Json;

namespace Torbero.Domain.Models.Email
{
    /// <summary>
    /// Unsubscribed indicates specifically that an unsubscribe on a campaign was performed.
    /// </summary>
    [JsonConverter(typeof(TolerantEnumConverter<SubscriptionStatus>))]
    public enum SubscriptionStatus
    {
        /// <summary>
        /// Unknown is 0, so a default status is neither Active nor Unsubscribed.
        /// </summary>
        Unknown,
        Active,
        Unsubscribed
    }
}
