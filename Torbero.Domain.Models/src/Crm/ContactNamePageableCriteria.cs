/*
 * Base paging criteria for contact-name queries: an integer owner id plus a search term that
 * defaults to an empty string.
 */
using System.Text;

namespace Torbero.Domain.Models.Crm
{
    public class ContactNamePageableCriteria : Pageable
    {
        public int OwnerId { get; set; }

        public string SearchTerm { get; set; } = string.Empty;

        /// <summary>
        /// Prints the base Pageable state first, so derived criteria get paging, owner and term in
        /// one block.
        /// </summary>
        public override string ToString()
        {
            var builder = new StringBuilder();
            builder.AppendLine(base.ToString());
            builder.AppendLine($"{nameof(OwnerId)}: {OwnerId}");
            builder.AppendLine($"{nameof(SearchTerm)}: {SearchTerm}");
            return builder.ToString();
        }
    }
}
