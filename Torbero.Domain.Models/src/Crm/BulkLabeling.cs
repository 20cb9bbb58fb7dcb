/*
 * Pairs a set of label names with the contact selections they apply to and a labeling action.
 * ToString calls ToString on Labels and ApplyToContacts directly. It prints what those collection
 * objects themselves return, not the joined items.
 */
using System.Collections.Generic;
using System.Text;
using Torbero.Domain.Models.Crm;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Torbero.Domain.Models.Crm
{
    public class BulkLabeling
    {
        public IEnumerable<string> Labels { get; set; }
        public IList<BulkContacts> ApplyToContacts { get; set; }

        public BulkLabelingActions Action { get; set; }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(base.ToString());
            sb.AppendLine($"{nameof(Labels)}: {Labels.ToString()}");
            sb.AppendLine($"{nameof(ApplyToContacts)}: {ApplyToContacts.ToString()}");
            sb.AppendLine($"{nameof(Action)}: {Action}");
            return sb.ToString();
        }
    }
}
