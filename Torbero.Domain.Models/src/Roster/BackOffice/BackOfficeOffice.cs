/*
 * Back-office office record that adds a name, e-mail, public flag, location and MLS memberships to
 * the shared account fields. ToString appends these lines after the base account's lines. One call
 * therefore yields the type name, alias, phone and media lines, then the office lines.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Torbero.Utility;

namespace Torbero.Domain.Models.Roster.BackOffice
{
    public class BackOfficeOffice : BackOfficeAccount
    {
        public String Name { get; set; } = string.Empty;

        public String PrimaryEmail { get; set; } = string.Empty;

        public bool IsPublic { get; set; }

        public Location Location { get; set; } = new Location();

        /// <summary>
        /// Defaults to an empty array, so a new office already has a collection for ToString to
        /// flatten.
        /// </summary>
        public IEnumerable<MlsMembership> MlsMembership { get; set; } = new MlsMembership[] { };

        /// <summary>
        /// Gets a string representation of the BackOfficeOffice.
        /// </summary>
        public override string ToString()
        {
            var sb = new StringBuilder();

            sb.AppendLine(base.ToString());
            sb.AppendLine($"{nameof(IsPublic)}: {IsPublic}");
            sb.AppendLine($"Name: {Name}");
            sb.AppendLine($"PrimaryEmail: {PrimaryEmail}");
            sb.AppendLine($"{nameof(Location)}: {Location}");
            sb.AppendLine($"MlsMembership: {MlsMembership.ToCommaSeparatedValues()}");

            return sb.ToString();
        }
    }
}
