/*
 * Adds an email-validity flag and category filter to the owner and search-term criteria inherited
 * from ContactNamePageableCriteria.
 */
using System.Collections.Generic;
using System.Text;

namespace Torbero.Domain.Models.Crm
{
    public class ContactNameCriteria : ContactNamePageableCriteria
    {
        /// <summary>
        /// Nullable so that a caller can leave it unset, as well as asking for true or false.
        /// </summary>
        public bool? ValidEmail { get; set; }

        /// <summary>
        /// Starts as an empty array, not null, so callers can enumerate it without a null check.
        /// </summary>
        public IEnumerable<string> Categories { get; set; } = new string[0];

        public override string ToString()
        {
            var builder = new StringBuilder();
            builder.AppendLine(base.ToString());
            builder.AppendLine($"{nameof(ValidEmail)}: {ValidEmail}");
            return builder.ToString();
        }
    }
}
