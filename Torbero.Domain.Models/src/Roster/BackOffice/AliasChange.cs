using System;
using System.Text;

namespace Torbero.Domain.Models.Roster.BackOffice
{
    /// <summary>
    /// Model used to share a change that has been made to a users alias.
    /// </summary>
    public class AliasChange
    {
        /// <summary>
        /// Both aliases default to empty strings, so an unset side shows up as blank rather than
        /// null.
        /// </summary>
        public String NewAlias { get; set; } = string.Empty;

        public String OldAlias { get; set; } = string.Empty;

        /// <summary>
        /// Gets a string representation of the AliasChange.
        /// </summary>
        public override string ToString()
        {
            var sb = new StringBuilder();

            sb.AppendLine(base.ToString());
            sb.AppendLine($"NewAlias: {NewAlias}");
            sb.AppendLine($"OldAlias: {OldAlias}");

            return sb.ToString();
        }
    }
}
