/*
 * Alias and password for directory authentication. ToString prints the alias but only whether the
 * password is blank, never its value.
 */
namespace Torbero.Domain.Models.Roster
{
    using System.Text;

    public class DirectoryAuthenticateRequest
    {
        public string Alias { get; set; } = string.Empty;

        public string Password { get; set; } = string.Empty;

        public override string ToString()
        {
            var s = new StringBuilder();
            s.AppendLine(base.ToString());
            s.AppendLine("Alias: " + Alias);
            s.AppendLine("Password : " + (string.IsNullOrWhiteSpace(Password) ? "empty" : "(hidden)"));
            return s.ToString();
        }
    }
}
