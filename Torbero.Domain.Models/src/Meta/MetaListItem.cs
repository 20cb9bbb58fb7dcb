/*
 * Generic id and name pair used as a list entry, where each subclass fixes the id type; ToString
 * prints the runtime type name, then Id and Name on their own lines.
 */
using System.Text;
using Torbero.Domain.Models.Contracts;

namespace Torbero.Domain.Models.Meta
{
    public class MetaListItem<TId> : IIdentifiable<TId>, INamed
    {
        public TId Id { get; set; }
        public string Name { get; set; }

        /// <summary>
        /// A null Id or Name prints as nothing after its label, for example "Name: ".
        /// </summary>
        public override string ToString()
        {
            var builder = new StringBuilder();

            builder.AppendLine(base.ToString());
            builder.AppendLine($"{nameof(Id)}: {Id}");
            builder.AppendLine($"{nameof(Name)}: {Name}");

            return builder.ToString();
        }
    }
}
