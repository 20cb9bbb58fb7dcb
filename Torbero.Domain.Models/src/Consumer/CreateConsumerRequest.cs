/*
 * Carries the roster alias, email and name used to create a consumer account.
 */
using System.Text;

namespace Torbero.Domain.Models.Consumer
{
    public class CreateConsumerRequest
    {
        public string RosterAlias { get; set; }

        public string Email { get; set; }

        public string FirstName { get; set; }

        public string LastName { get; set; }

        /// <summary>
        /// Prints all four fields, Email included, one per line after the type name.
        /// </summary>
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.AppendLine(base.ToString());
            sb.AppendLine($"RosterAlias: {RosterAlias}");
            sb.AppendLine($"Email: {Email}");
            sb.AppendLine($"FirstName: {FirstName}");
            sb.AppendLine($"LastName: {LastName}");
            return sb.ToString();
        }
    }
}
