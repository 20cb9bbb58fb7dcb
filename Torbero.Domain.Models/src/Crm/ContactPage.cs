/*
 * Pairs one page of contacts with the overall count, so Page may hold fewer items than Total.
 */
using System.Collections.Generic;
using System.Text;
using Torbero.Utility;

namespace Torbero.Domain.Models.Crm
{
    public class ContactPage
    {
        /// <summary>
        /// An empty array by default keeps ToCommaSeparatedValues in ToString from receiving null.
        /// </summary>
        public IEnumerable<Contact> Page { get; set; } = new Contact[0];

        public long Total { get; set; }

        public override string ToString()
        {
            var builder = new StringBuilder();
            builder.AppendLine(base.ToString());
            // Contacts are flattened into one comma-separated line through the Torbero.Utility
            // extension.
            builder.AppendLine($"Page: {Page.ToCommaSeparatedValues()}");
            builder.AppendLine($"{nameof(Total)}: {Total}");
            return builder.ToString();
        }
    }
}
