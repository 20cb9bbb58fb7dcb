/*
 * Flat pairing of a user's id and alias with the id and name of their primary office. ToString
 * writes the runtime type name, then the four values one per line. Unset ids show as 0 and unset
 * strings as empty.
 */
using System;
using System.Text;

namespace Torbero.Domain.Models.Roster
{
    public class UserPrimaryOffice
    {
        public Int32 Id { get; set; }

        public String Alias { get; set; } = string.Empty;

        public Int32 OfficeId { get; set; }

        public String OfficeName { get; set; } = string.Empty;

        /// <summary>
        /// Gets a string representation of the UserPrimaryOffice.
        /// </summary>
        public override string ToString()
        {
            var sb = new StringBuilder();

            sb.AppendLine(base.ToString());
            sb.AppendLine($"{nameof(Id)}: {Id}");
            sb.AppendLine($"Alias: {Alias}");
            sb.AppendLine($"{nameof(OfficeId)}: {OfficeId}");
            sb.AppendLine($"OfficeName: {OfficeName}");

            return sb.ToString();
        }
    }
}
