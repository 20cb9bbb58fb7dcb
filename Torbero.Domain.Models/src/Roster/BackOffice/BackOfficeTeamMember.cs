/*
 * One alias entry in a back-office team's member list, with a public flag. ToString writes the
 * runtime type name from object's default, then the alias and the flag, each on its own line.
 */
using System;
using System.Text;

namespace Torbero.Domain.Models.Roster.BackOffice
{
    public class BackOfficeTeamMember
    {
        public String Alias { get; set; } = string.Empty;

        public bool IsPublic { get; set; }

        /// <summary>
        /// Gets a string representation of the BackOfficeTeamMember.
        /// </summary>
        public override string ToString()
        {
            var sb = new StringBuilder();

            sb.AppendLine(base.ToString());
            sb.AppendLine($"Alias: {Alias}");
            sb.AppendLine($"{nameof(IsPublic)}: {IsPublic}");

            return sb.ToString();
        }
    }
}
