/*
 * Describes one notification for a consumer, with optional saved search and favorite listing ids,
 * the listings it covers, an optional market insights report and its delivery state. Only members
 * marked DataMember take part in data-contract serialization. The listing event is stored as an
 * int and exposed as ListingEvent through a wrapper that casts between the two.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Text;
using Torbero.Domain.Models.Contracts;
using Torbero.Domain.Models.MarketInsights;
using Torbero.Domain.Models.RealEstate;
using Torbero.Utility;

namespace Torbero.Domain.Models.Consumer
{
    [DataContract]
    public class Notification : IIdentifiable<Guid>
    {
        [DataMember]
        public Guid Id { get; set; }

        [DataMember]
        public DateTime CreatedUtc { get; set; } = DateTime.UtcNow;

        [DataMember]
        public int ConsumerId { get; set; }

        [DataMember]
        public int? SavedSearchId { get; set; }

        [DataMember]
        public int? FavoriteListingId { get; set; }

        /// <summary>
        /// Holds the raw ListingEvent value, and this is the form that gets serialized.
        /// </summary>
        [DataMember]
        public int FavoriteListingEvent { get; set; }

        /// <summary>
        /// Casts both ways without checking the enum, so any int round-trips unchanged. It is
        /// ignored for serialization so the value is stored only once.
        /// </summary>
        [IgnoreDataMember]
        public virtual ListingEvent FavoriteListingEvents
        {
            get => (ListingEvent)FavoriteListingEvent;
            set => FavoriteListingEvent = (int)value;
        }

        [DataMember]
        public string NotifyEmail { get; set; }

        [DataMember]
        public string NotifySms { get; set; }

        /// <summary>
        /// Marked obsolete but still a DataMember, so it is still serialized.
        /// </summary>
        [DataMember]
        [Obsolete]
        public IEnumerable<string> NotifyPushNotification { get; set; }

        [DataMember]
        public virtual List<NotificationListing> Listings { get; set; }

        [DataMember]
        public Report MarketInsights { get; set; }

        /// <summary>
        /// Sent, SentUtc and SenderId match the fields carried by NotificationSent.
        /// </summary>
        [DataMember]
        public bool Sent { get; set; }

        [DataMember]
        public DateTime? SentUtc { get; set; }

        [DataMember]
        public int? SenderId { get; set; }

        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.AppendLine(base.ToString());
            sb.AppendLine($"{nameof(Id)}: {Id}");
            sb.AppendLine($"{nameof(ConsumerId)}: {ConsumerId}");
            sb.AppendLine($"{nameof(FavoriteListingId)}: {FavoriteListingId}");
            sb.AppendLine($"{nameof(FavoriteListingEvent)}: {FavoriteListingEvent}");
            sb.AppendLine($"{nameof(SavedSearchId)}: {SavedSearchId}");
            sb.AppendLine($"{nameof(SenderId)}: {SenderId}");
            sb.AppendLine($"{nameof(Sent)}: {Sent}");
            sb.AppendLine($"{nameof(SentUtc)}: {SentUtc}");
            sb.AppendLine($"Listings: {Listings.ToCommaSeparatedValues()}");
            return sb.ToString();
        }
    }
}
