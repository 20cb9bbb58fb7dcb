/*
 * Asks to unsubscribe a contact, by ContactGuid, from a saved search; ToString prints the runtime
 * type name, then both values.
 */
using System.Text;

namespace Torbero.Domain.Models.Neighborhood
{
    public class UnsubscribeRequest
    {
        public string ContactGuid { get; set; }
        public int SavedSearchId { get; set; }

        public override string ToString()
        {
            var builder = new StringBuilder();

            builder.AppendLine(base.ToString());
            builder.AppendLine($"ContactGuid: {ContactGuid}");
            builder.AppendLine($"{nameof(SavedSearchId)}: {SavedSearchId}");

            return builder.ToString();
        }
    }
}
