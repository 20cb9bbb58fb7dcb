/*
 * Back-office user that also carries a numeric single sign-on id. ToString writes all of
 * BackOfficeUser's lines, which already include the base account lines, then one line for the id.
 */
using System;
using System.Text;

namespace Torbero.Domain.Models.Roster.BackOffice
{
    public class BackOfficeSingleSignOnUser : BackOfficeUser
    {
        public Int32 SingleSignOnId { get; set; }

        /// <summary>
        /// Gets a string representation of the BackOfficeSingleSignOnUser.
        /// </summary>
        public override string ToString()
        {
            var sb = new StringBuilder();

            sb.AppendLine(base.ToString());
            sb.AppendLine($"{nameof(SingleSignOnId)}: {SingleSignOnId}");

            return sb.ToString();
        }
    }
}
