/*
 * Asks to subscribe a contact, by ContactGuid, to a saved search under an int owner id; ToString
 * prints the runtime type name, then the three values.
 */
using System.Text;

namespace Torbero.Domain.Models.Neighborhood
{
    public class SubscribeRequest
    {
        public string ContactGuid { get; set; }
        public int SavedSearchId { get; set; }
        public int OwnerId { get; set; }

        public override string ToString()
        {
            var builder = new StringBuilder();

            builder.AppendLine(base.ToString());
            builder.AppendLine($"ContactGuid: {ContactGuid}");
            builder.AppendLine($"{nameof(SavedSearchId)}: {SavedSearchId}");
            builder.AppendLine($"{nameof(OwnerId)}: {OwnerId}");

            return builder.ToString();
        }
    }
}
