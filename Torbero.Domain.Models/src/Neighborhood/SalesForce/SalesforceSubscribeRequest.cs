/*
 * Subscribes a contact, by ContactGuid, to a saved search, naming the owner by an OwnerAlias
 * string where SubscribeRequest uses an int OwnerId; ToString prints all three after the type
 * name.
 */
using System.Text;

namespace Torbero.Domain.Models.Neighborhood.Salesforce
{
    public class SalesforceSubscribeRequest
    {
        public string ContactGuid { get; set; }
        public int SavedSearchId { get; set; }
        public string OwnerAlias { get; set; }

        public override string ToString()
        {
            var builder = new StringBuilder();

            builder.AppendLine(base.ToString());
            builder.AppendLine($"ContactGuid: {ContactGuid}");
            builder.AppendLine($"{nameof(SavedSearchId)}: {SavedSearchId}");
            builder.AppendLine($"OwnerAlias: {OwnerAlias}");

            return builder.ToString();
        }
    }
}
