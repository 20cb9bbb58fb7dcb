/*
 * Asks for a push notification about one listing and saved search, naming the target source and
 * the listing event; ToString prints the runtime type name followed by the four values.
 */
using System.Text;
using Torbero.Domain.Models.RealEstate;

namespace Torbero.Domain.Models.Mobile
{
    public class PushNotificationRequest
    {
        public TargetSource TargetSource { get; set; }
        public int ListingId { get; set; }
        public int SavedSearchId { get; set; }
        public ListingEvent ListingEvent { get; set; }

        public override string ToString()
        {
            var builder = new StringBuilder();

            builder.AppendLine(base.ToString());
            builder.AppendLine($"{nameof(TargetSource)}: {TargetSource}");
            builder.AppendLine($"{nameof(ListingId)}: {ListingId}");
            builder.AppendLine($"{nameof(SavedSearchId)}: {SavedSearchId}");
            builder.AppendLine($"{nameof(ListingEvent)}: {ListingEvent}");

            return builder.ToString();
        }
    }
}
