/*
 * Narrows the inherited owner and search-term paging criteria to an explicit list of contact
 * identifiers.
 */
using System.Collections.Generic;
using System.Text;

namespace Torbero.Domain.Models.Crm
{
    public class ContactNameListCriteria : ContactNamePageableCriteria
    {
        /// <summary>
        /// A public field rather than a property, starting as an empty array so it is never null by
        /// default.
        /// </summary>
        public IEnumerable<string> ContactGuidList = new string[0];


        public override string ToString()
        {
            var builder = new StringBuilder();
            builder.AppendLine(base.ToString());
            builder.AppendLine($"{nameof(ContactGuidList)}: {ContactGuidList}");
            return builder.ToString();
        }
    }
}
