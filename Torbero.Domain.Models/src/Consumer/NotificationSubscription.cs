/*
 * Names a subscription with an enabled flag, a SubscriptionType and a Guid.
 */
using System;
namespace Torbero.Domain.Models.Consumer
{
    public class NotificationSubscription
    {
        public string Name { get; set; } = string.Empty;

        public bool Enabled { get; set; }

        public SubscriptionType Type { get; set; }

        /// <summary>
        /// Extensions.ClearConsumerGuid resets this to Guid.Empty for the All, Favorites and
        /// Unknown types.
        /// </summary>
        public Guid Guid { get; set; } = Guid.Empty;
    }
}
