/*
 * Carries a contact's identity, owner, name parts, email and alias for name listings, and
 * satisfies INameable so Names<T> can hold it. The display name, initials and index character are
 * derived on each read.
 */
using System.Text;
using Torbero.Domain.Models.Contracts;

namespace Torbero.Domain.Models.Crm
{
    public class ContactName : INameable
    {
        public string Id { get; set; }

        public string OwnerId { get; set; }

        public string FirstName { get; set; } = string.Empty;

        public string LastName { get; set; } = string.Empty;

        /// <summary>
        /// Name, Initials and Index are not stored; each read calls the matching extension method
        /// on this instance, so nothing needs to keep them in step with the other fields.
        /// </summary>
        public string Name => this.ToName();

        public string Initials => this.ToInitials();

        public char Index => this.ToIndex();

        public string Email { get; set; }

        public string Alias { get; set; }

        public bool PropertyTrackerAssignedToOwner { get; set; }


        /// <summary>
        /// Email, Alias and OwnerId are not written, so log lines show identity, name values and
        /// the tracker flag only.
        /// </summary>
        public override string ToString()
        {
            var builder = new StringBuilder();
            builder.AppendLine(base.ToString());
            builder.AppendLine($"Id: {Id}");
            builder.AppendLine($"FirstName: {FirstName}");
            builder.AppendLine($"LastName:  {LastName}");
            builder.AppendLine($"Name: {Name}");
            builder.AppendLine($"Initials: {Initials}");
            builder.AppendLine($"{nameof(Index)}: {Index}");
            builder.AppendLine($"{nameof(PropertyTrackerAssignedToOwner)}: {PropertyTrackerAssignedToOwner}");
            return builder.ToString();
        }
    }
}
