/*
 * Counts for a pending import identified by ImportId: potential, existing and invalid contacts.
 * ToString prints the type name, then the id and the three counts, with PotentialContacts last.
 */
using System;
using System.Text;

namespace Torbero.Domain.Models.Crm
{
    public class ContactImportPreview
    {
        public Guid ImportId { get; set; }
        public int PotentialContacts { get; set; }
        public int ExistingContacts { get; set; }
        public int InvalidContacts { get; set; }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();

            sb.AppendLine(base.ToString());

            sb.AppendLine($"{nameof(ImportId)}: {ImportId}");
            sb.AppendLine($"{nameof(ExistingContacts)}: {ExistingContacts}");
            sb.AppendLine($"{nameof(InvalidContacts)}: {InvalidContacts}");
            sb.AppendLine($"{nameof(PotentialContacts)}: {PotentialContacts}");
            return sb.ToString();
        }

    }
}
