/*
 * Pairs a saved search id with a name; ToString prints the runtime type name, then both values.
 */
using System.Text;

namespace Torbero.Domain.Models.Neighborhood.Salesforce
{
    public class SalesforceNeighborhoodCampaign
    {
        public int SavedSearchId { get; set; }
        public string Name { get; set; }

        public override string ToString()
        {
            var builder = new StringBuilder();

            builder.AppendLine(base.ToString());
            builder.AppendLine($"{nameof(SavedSearchId)}: {SavedSearchId}");
            builder.AppendLine($"Name: {Name}");

            return builder.ToString();
        }
    }
}
