/*
 * Holds the first name, last name and email for adding a contact, each defaulting to an empty
 * string rather than null, and writes them one per line for logging.
 */
using System.Text;

namespace Torbero.Domain.Models.Crm
{
    public class ContactAddRequest
    {
        public string FirstName { get; set; } = string.Empty;

        public string LastName { get; set; } = string.Empty;

        /// <summary>
        /// The first line comes from object.ToString, which yields the full type name.
        /// </summary>
        public override string ToString()
        {
            var builder = new StringBuilder();
            builder.AppendLine(base.ToString());
            builder.AppendLine($"FirstName: {FirstName}");
            builder.AppendLine($"LastName: {LastName}");
            builder.AppendLine($"Email: {Email}");
            return builder.ToString();
        }
        public string Email { get; set; } = string.Empty;
    }
}
