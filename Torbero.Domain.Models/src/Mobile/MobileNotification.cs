/*
 * A data-contract record of one push notification tied to a device token, saved search, listing
 * and consumer, with separate message text for Android and for iOS.
 */
using System;
using System.Runtime.Serialization;

namespace Torbero.Domain.Models.Mobile
{
    [DataContract]
    public class MobileNotification
    {
        [DataMember] public int Id { get; set; }

        [DataMember] public string DeviceToken { get; set; }

        [DataMember] public int SavedSearchId { get; set; }

        [DataMember] public int ListingId { get; set; }

        [DataMember] public int ConsumerId { get; set; }

        [DataMember] public string AndroidNotificationMessage { get; set; }

        [DataMember] public string IosNotificationMessager { get; set; }

        /// <summary>
        /// Stamped with the current UTC time whenever an instance is built with new.
        /// </summary>
        [DataMember] public DateTime CreatedUtc { get; set; } = DateTime.UtcNow;
    }
}
