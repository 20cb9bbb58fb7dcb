/*
 * Search result holding a total, an alias defaulting to empty, and the matched FoundContacts.
 */
using System.Collections.Generic;

namespace Torbero.Domain.Models.Crm
{
    public class ContactThinSearch
    {
        public int Total { get; set; }
        public string Alias { get; set; } = string.Empty;


        /// <summary>
        /// Empty array by default, so the list is never null unless set.
        /// </summary>
        public IEnumerable<FoundContacts> Contacts { get; set; } = new FoundContacts[0];
    }
}
