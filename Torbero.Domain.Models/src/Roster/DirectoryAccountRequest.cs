/*
 * Carries the fields of a directory account request: alias, first and last name, mobile phone,
 * office name, parent and password. Every field starts as an empty string, so none begins null.
 */
namespace Torbero.Domain.Models.Roster
{
    using System.Text;

    public class DirectoryAccountRequest
    {
        public string Alias { get; set; } = string.Empty;

        public string FirstName { get; set; } = string.Empty;

        public string LastName { get; set; } = string.Empty;

        public string MobilePhone { get; set; } = string.Empty;

        public string OfficeName { get; set; } = string.Empty;

        public string Parent { get; set; } = string.Empty;

        public string Password { get; set; } = string.Empty;

        public override string ToString()
        {
            var s = new StringBuilder();
            s.AppendLine(base.ToString());
            s.AppendLine("Alias: " + Alias);
            s.AppendLine("FirstName: " + FirstName);
            s.AppendLine("LastName: " + LastName);
            s.AppendLine("MobilePhone: " + MobilePhone);
            s.AppendLine("OfficeName: " + OfficeName);
            s.AppendLine("Parent: " + Parent);
            // Writes only whether the password is blank, as "empty" or "(hidden)", so the text
            // never contains the password; whitespace counts as blank.
            s.AppendLine("Password : " + (string.IsNullOrWhiteSpace(Password) ? "empty" : "(hidden)"));
            return s.ToString();
        }
    }
}
