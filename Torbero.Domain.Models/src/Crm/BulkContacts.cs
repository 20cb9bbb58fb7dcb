/*
 * Describes the contacts a bulk operation applies to. The selection is either explicit ContactIds
 * or, when AllContacts is set, a search term and categories. ToString prints each field on its own
 * line and joins the two sequences with ToCommaSeparatedValues.
 */
using System.Collections.Generic;
using System.Text;
using Torbero.Utility;
using Newtonsoft.Json;

namespace Torbero.Domain.Models.Crm
{
    public class BulkContacts
    {
        public string SearchTerm { get; set; }

        /// <summary>
        /// When true, CampaignExtension returns no ids and reads SearchTerm and Categories instead.
        /// When false, it reads only ContactIds.
        /// </summary>
        public bool AllContacts { get; set; }

        public IEnumerable<string> ContactIds { get; set; }

        public IEnumerable<string> Categories { get; set; }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();

            sb.AppendLine(base.ToString());
            sb.AppendLine($"{nameof(SearchTerm)}: {SearchTerm}");
            sb.AppendLine($"{nameof(AllContacts)}: {AllContacts}");
            sb.AppendLine($"{nameof(ContactIds)}: {ContactIds.ToCommaSeparatedValues()}");
            sb.AppendLine($"{nameof(Categories)}: {Categories.ToCommaSeparatedValues()}");

            return sb.ToString();
        }
    }
}
