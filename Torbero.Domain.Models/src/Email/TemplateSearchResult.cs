/*
 * Holds a page of email templates with a separate total row count. Page defaults to an empty
 * sequence rather than null.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Torbero.Utility;

namespace Torbero.Domain.Models.Email
{
    public class TemplateSearchResult
    {
        public int TotalRows { get; set; }

        public IEnumerable<EmailTemplate> Page { get; set; } = Enumerable.Empty<EmailTemplate>();

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();

            sb.AppendLine(base.ToString());
            sb.AppendLine($"{nameof(TotalRows)}: {TotalRows}");
            // Only the template ids are listed, comma-separated, not the templates themselves.
            sb.AppendLine($"Template IDs = {Page.Select(t => t.Id).ToCommaSeparatedValues()}");

            return sb.ToString();
        }
    }
}
