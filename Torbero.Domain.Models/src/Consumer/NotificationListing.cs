/*
 * Records one listing inside a notification, keyed by a long id, with a Ready flag.
 */
using System;
using System.Runtime.Serialization;
using System.Text;

namespace Torbero.Domain.Models.Consumer
{
    [DataContract]
    public class NotificationListing
    {
        [DataMember]
        public long Id { get; set; }

        /// <summary>
        /// A Guid of the same type as Notification.Id, naming the notification this row belongs to.
        /// </summary>
        [DataMember]
        public virtual Guid NotificationId { get; set; }

        [DataMember]
        public int ListingId { get; set; }

        [DataMember]
        public bool Ready { get; set; }

        /// <summary>
        /// Prints every field, one per line after the type name.
        /// </summary>
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.AppendLine(base.ToString());
            sb.AppendLine($"{nameof(Id)}: {Id}");
            sb.AppendLine($"{nameof(NotificationId)}: {NotificationId}");
            sb.AppendLine($"{nameof(ListingId)}: {ListingId}");
            sb.AppendLine($"{nameof(Ready)}: {Ready}");
            return sb.ToString();
        }
    }
}
