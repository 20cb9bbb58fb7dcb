/*
 * A contact list with its overall total; Data starts empty rather than null.
 */
using System.Collections.Generic;

namespace Torbero.Domain.Models.Crm
{
    public class GetContactsResults
    {
        public IEnumerable<Contact> Data { get; set; } = new Contact[0];

        public long Total { get; set; }
    }
}
