/*
 * Back-office team record that adds a name, an e-mail and a member list to the shared account
 * fields. ToString writes the base account lines first. It then writes the name, the members
 * flattened through the utility's comma-separated helper, and the e-mail.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Torbero.Utility;

namespace Torbero.Domain.Models.Roster.BackOffice
{
    public class BackOfficeTeam : BackOfficeAccount
    {
        public String Name { get; set; } = string.Empty;

        public String PrimaryEmail { get; set; } = string.Empty;

        /// <summary>
        /// Defaults to an empty array, so a team built without members still renders.
        /// </summary>
        public IEnumerable<BackOfficeTeamMember> MemberList { get; set; } = new BackOfficeTeamMember[] { };

        /// <summary>
        /// Gets a string representation of the BackOfficeTeam.
        /// </summary>
        public override string ToString()
        {
            var sb = new StringBuilder();

            sb.AppendLine(base.ToString());
            sb.AppendLine($"Name: {Name}");
            sb.AppendLine($"MemberList: {MemberList.ToCommaSeparatedValues()}");
            sb.AppendLine($"PrimaryEmail: {PrimaryEmail}");

            return sb.ToString();
        }
    }
}
