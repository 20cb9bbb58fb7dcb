/*
 * Lightweight name record for a user: an id, an alias and the three name parts, with the strings
 * defaulting to empty. ToString lists each value on its own line after object's default text,
 * which is the runtime type's full name.
 */
using System;
using System.Text;

namespace Torbero.Domain.Models.Roster
{
    public class UserName
    {
        public Int32 Id { get; set; }

        public String Alias { get; set; } = string.Empty;

        public String FirstName { get; set; } = string.Empty;

        public String MiddleName { get; set; } = string.Empty;

        public String LastName { get; set; } = string.Empty;

        /// <summary>
        /// Gets a string representation of the UserName.
        /// </summary>
        public override string ToString()
        {
            var sb = new StringBuilder();

            sb.AppendLine(base.ToString());
            // Id has no default, so an unset record prints "Id: 0".
            sb.AppendLine($"{nameof(Id)}: {Id}");
            sb.AppendLine($"Alias: {Alias}");
            sb.AppendLine($"FirstName: {FirstName}");
            sb.AppendLine($"MiddleName: {MiddleName}");
            sb.AppendLine($"LastName: {LastName}");

            return sb.ToString();
        }
    }
}
