/*
 * Holds a consumer's notification switches, and each one starts at the value named in its
 * DefaultValue attribute.
 */
using System.ComponentModel;
using System.Text;

namespace Torbero.Domain.Models.Consumer
{
    public class ConsumerSettings
    {
        /// <summary>
        /// DefaultValue assigns nothing; the initializers do. Every attribute here matches its
        /// initializer, so change both together when changing a default.
        /// Extensions.NotificationsEnabled returns this flag directly.
        /// </summary>
        [DefaultValue(true)]
        public bool NotifyAllEnabled { get; set; } = true;

        [DefaultValue(true)]
        public bool NotifyFavoritesEnabled { get; set; } = true;

        [DefaultValue(true)]
        public bool NotifyFavoritesByEmail { get; set; } = true;

        /// <summary>
        /// No initializer is needed for a false default because a bool starts as false.
        /// </summary>
        [DefaultValue(false)]
        public bool NotifyFavoritesBySms { get; set; }

        [DefaultValue(true)]
        public bool NotifyFavoritesByPushNotification { get; set; } = true;

        [DefaultValue(false)]
        public bool CopyBrokerPTNotifications { get; set; }

        [DefaultValue(false)]
        public bool EmailBrokerSavedSearchActivities { get; set; }

        [DefaultValue(false)]
        public bool EmailBrokerFavoritesActivities { get; set; }

        /// <summary>
        /// Prints every flag except EmailBrokerSavedSearchActivities, after the type name from the
        /// base call.
        /// </summary>
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.AppendLine(base.ToString());
            sb.AppendLine($"{nameof(CopyBrokerPTNotifications)}: {CopyBrokerPTNotifications}");
            sb.AppendLine($"{nameof(EmailBrokerFavoritesActivities)}: {EmailBrokerFavoritesActivities}");
            sb.AppendLine($"{nameof(NotifyAllEnabled)}: {NotifyAllEnabled}");
            sb.AppendLine($"{nameof(NotifyFavoritesEnabled)}: {NotifyFavoritesEnabled}");
            sb.AppendLine($"{nameof(NotifyFavoritesByEmail)}: {NotifyFavoritesByEmail}");
            sb.AppendLine($"{nameof(NotifyFavoritesBySms)}: {NotifyFavoritesBySms}");
            sb.AppendLine($"{nameof(NotifyFavoritesByPushNotification)}: {NotifyFavoritesByPushNotification}");
            return sb.ToString();
        }
    }
}
