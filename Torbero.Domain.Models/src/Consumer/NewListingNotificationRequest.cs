/*
 * Names a saved search and a listing for a new-listing notification.
 */
using System.Text;

namespace Torbero.Domain.Models.Consumer
{
    public class NewListingNotificationRequest
    {
        public int SavedSearchId { get; set; }

        public int ListingId { get; set; }

        /// <summary>
        /// Prints both ids, one per line, after the type name.
        /// </summary>
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.AppendLine(base.ToString());
            sb.AppendLine($"{nameof(SavedSearchId)}: {SavedSearchId}");
            sb.AppendLine($"{nameof(ListingId)}: {ListingId}");
            return sb.ToString();
        }
    }
}
