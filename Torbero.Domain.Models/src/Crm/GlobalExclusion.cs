/*
 * A global exclusion entry: row id, optional contact id, email address and a long date.
 */
using System;

namespace Torbero.Domain.Models.Crm
{
    public class GlobalExclusion
    {
        /// <summary>
        /// Virtual, so a derived class may override the row id.
        /// </summary>
        public virtual long RowId { get; set; }

        public Guid? ContactId { get; set; }

        public string Email { get; set; }

        public long Date { get; set; }
    }
}
