/*
 * One page of emails with the overall total; Data defaults to an empty array.
 */
using System.Collections.Generic;

namespace Torbero.Domain.Models.Crm
{
    public class EmailResult
    {
        public long Total { get; set; }

        public IEnumerable<Email> Data { get; set; } = new Email[0];
    }
}
