/*
 * Models push notification registrations as a chain of classes: the device token and id, then the
 * ApplicationArn that forms the key, then a full registration with an Id and EndpointArn,
 * specialised for roster users and for consumers. Each ToString appends its own lines after its
 * base's. The extensions build a registration from a key and test whether a registration has an
 * endpoint.
 */
using System;
using System.Text;
using Torbero.Domain.Models.Contracts;

namespace Torbero.Domain.Models.Mobile
{
    public class DeviceNotificationRegistration
    {
        public string DeviceToken { get; set; }
        public string DeviceId { get; set; }

        public override string ToString()
        {
            var builder = new StringBuilder();

            builder.AppendLine(base.ToString());
            builder.AppendLine("DeviceToken: " + DeviceToken);
            builder.AppendLine("DeviceId: " + DeviceId);

            return builder.ToString();
        }
    }

    public class NotificationRegistrationKey : DeviceNotificationRegistration
    {
        public string ApplicationArn { get; set; }

        public override string ToString()
        {
            var builder = new StringBuilder();

            builder.AppendLine(base.ToString());
            builder.AppendLine("ApplicationArn: " + ApplicationArn);

            return builder.ToString();
        }
    }

    public class NotificationRegistration : NotificationRegistrationKey, IIdentifiable
    {
        public virtual int Id { get; set; }

        public string EndpointArn { get; set; }

        /// <summary>
        /// Because each override calls base first, a RosterUserNotificationRegistration prints the
        /// runtime type name, DeviceToken, DeviceId, ApplicationArn, Id, EndpointArn and
        /// RosterUserId in that order.
        /// </summary>
        public override string ToString()
        {
            var builder = new StringBuilder();

            builder.AppendLine(base.ToString());
            builder.AppendLine($"{nameof(Id)}: {Id}");
            builder.AppendLine("EndpointArn: " + EndpointArn);

            return builder.ToString();
        }
    }

    public class RosterUserNotificationRegistration : NotificationRegistration
    {
        public virtual int RosterUserId { get; set; }

        public override string ToString()
        {
            var builder = new StringBuilder();

            builder.AppendLine(base.ToString());
            builder.AppendLine($"{nameof(RosterUserId)}: {RosterUserId}");

            return builder.ToString();
        }
    }

    public class ConsumerNotificationRegistration : NotificationRegistration
    {
        public virtual int ConsumerId { get; set; }

        public override string ToString()
        {
            var builder = new StringBuilder();

            builder.AppendLine(base.ToString());
            builder.AppendLine($"{nameof(ConsumerId)}: {ConsumerId}");

            return builder.ToString();
        }
    }

    public static class NotificationRegistrationExtensions
    {
        /// <summary>
        /// A null value returns null before endpointArn is checked, so null with a blank
        /// endpointArn still returns null; otherwise a null, empty or whitespace endpointArn
        /// throws. Only the three key fields are copied, so Id stays 0 and a subclass passed in
        /// loses its extra fields.
        /// </summary>
        public static NotificationRegistration ToNotificationRegistration(this NotificationRegistrationKey value,
            string endpointArn)
        {
            if (value == null)
                return null;

            if (string.IsNullOrWhiteSpace(endpointArn))
                throw new ArgumentOutOfRangeException("endpointArn", "empty endpointArn");

            return new NotificationRegistration
            {
                ApplicationArn = value.ApplicationArn,
                DeviceToken = value.DeviceToken,
                DeviceId = value.DeviceId,
                EndpointArn = endpointArn
            };
        }

        /// <summary>
        /// False for a null registration or for an EndpointArn that is null, empty or whitespace.
        /// </summary>
        public static bool HasEndpoint(this NotificationRegistration value)
        {
            if (value == null)
                return false;

            return !string.IsNullOrWhiteSpace(value.EndpointArn);
        }
    }
}
