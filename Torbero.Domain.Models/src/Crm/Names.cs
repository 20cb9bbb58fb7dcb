/*
 * Wraps a collection of INameable items with a total that is either set outright or counted from
 * Data. ContactNames fixes the item type to ContactName.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Torbero.Domain.Models.Contracts;
using Torbero.Utility;

namespace Torbero.Domain.Models.Crm
{
    public class Names<T> where T : INameable
    {
        /// <summary>
        /// Null until Total is set; a set value, even 0, then takes priority over counting.
        /// </summary>
        private long? _total;

        public IEnumerable<T> Data { get; set; } = new T[0];

        public long Total
        {
            get
            {
                if (_total.HasValue) return _total.Value;
                // With three items and Total never set this returns 3; after Total = 50 it returns
                // 50. Counting re-enumerates Data on each read.
                return Data == null ? 0 : Data.Count();
            }
            set { _total = value; }
        }

        public override string ToString()
        {
            var builder = new StringBuilder();
            builder.AppendLine(base.ToString());
            builder.AppendLine($"Data: {Data.ToCommaSeparatedValues()}");
            builder.AppendLine($"{nameof(Total)}: {Total}");
            return builder.ToString();
        }
    }

    /// <summary>
    /// Closes the generic type over ContactName, adding no members.
    /// </summary>
    public class ContactNames : Names<ContactName>
    {
    }
}
