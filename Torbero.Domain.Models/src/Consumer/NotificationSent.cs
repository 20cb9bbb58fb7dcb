/*
 * Reports that a notification, identified by its Guid, was sent, together with when and by which
 * sender id.
 */
using System;
using System.Text;

namespace Torbero.Domain.Models.Consumer
{
    public class NotificationSent
    {
        public Guid NotificationGuid { get; set; }

        /// <summary>
        /// Defaults to true, so a new instance already reports the notification as sent.
        /// </summary>
        public bool Sent { get; set; } = true;

        /// <summary>
        /// Has no default, so an unset value is DateTime.MinValue.
        /// </summary>
        public DateTime SentUtc { get; set; }

        public int SenderId { get; set; }

        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.AppendLine(base.ToString());
            sb.AppendLine($"{nameof(NotificationGuid)}: {NotificationGuid}");
            sb.AppendLine($"{nameof(Sent)}: {Sent}");
            sb.AppendLine($"{nameof(SentUtc)}: {SentUtc}");
            sb.AppendLine($"{nameof(SenderId)}: {SenderId}");
            return sb.ToString();
        }
    }
}
