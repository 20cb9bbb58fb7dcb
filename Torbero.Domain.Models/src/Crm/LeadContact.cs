/*
 * Holds a lead's contact details: id, names, phone, email, alias, website, description and the
 * lead source.
 */
using System.Text;

namespace Torbero.Domain.Models.Crm
{
    public class LeadContact
    {
        public string Id { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Phone { get; set; }
        public string Email { get; set; }
        public string Alias { get; set; }
        public string Website { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// An enum-like LeadSource, printed by ToString through nameof.
        /// </summary>
        public LeadSource LeadSource { get; set; }

        /// <summary>
        /// Prints every field with a label, so logs show the full lead, including phone and email.
        /// </summary>
        public override string ToString()
        {
            var builder = new StringBuilder();
            builder.AppendLine(base.ToString());
            builder.AppendLine($"Id: {Id}");
            builder.AppendLine($"FirstName: {FirstName}");
            builder.AppendLine($"LastName: {LastName}");
            builder.AppendLine($"Email: {Email}");
            builder.AppendLine($"Phone: {Phone}");
            builder.AppendLine($"Alias: {Alias}");
            builder.AppendLine($"Website: {Website}");
            builder.AppendLine($"Description: {Description}");
            builder.AppendLine($"{nameof(LeadSource)}: {LeadSource}");
            return builder.ToString();
        }
    }
}
