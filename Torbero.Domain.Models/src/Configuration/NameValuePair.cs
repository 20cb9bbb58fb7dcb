/*
 * Pairs a typed Value with the id and name inherited from NamedIdentifiable<int>.
 */
using System.Text;
using Torbero.Domain.Models.Contracts;

namespace Torbero.Domain.Models.Configuration
{
    public class NameValuePair<T> : NamedIdentifiable<int>
    {
        public T Value { get; set; }

        /// <summary>
        /// Appends Value after whatever the base ToString prints. A null Value prints as empty
        /// text.
        /// </summary>
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.AppendLine(base.ToString());
            sb.AppendLine($"{nameof(Value)}: {Value}");
            return sb.ToString();
        }
    }
}
