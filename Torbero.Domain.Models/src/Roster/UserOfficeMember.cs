using System;
using System.Collections.Generic;
using System.Text;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Torbero.Domain.Models.Roster
{
    /// <summary>
    /// Relationship between the user and zero or more offices.
    /// </summary>
    public class UserOfficeMember 
    {
        /// <summary>
        /// Every new membership defaults to primary and publicly displayed, so a user with several
        /// memberships may have more than one marked primary unless callers clear the flag.
        /// </summary>
        public Int32 Id { get; set; }

        [DefaultValue(true)]
        public Boolean IsPrimaryOffice { get; set; } = true;

        [DefaultValue(true)]
        public Boolean PublicDisplay { get; set; } = true;

        public OfficeSelection Office { get; set; }

        /// <summary>
        /// Do not put this back on the model.  It caused breaking changes for APIs.
        /// </summary>
        [IgnoreDataMember]
        public List<PersonaSelection> Personas { get; set; } = new List<PersonaSelection>();

        /// <summary>
        /// Gets a string representation of the UserOfficeMember.
        /// </summary>
        public override string ToString()
        {
            var sb = new StringBuilder();

            sb.AppendLine(base.ToString());
            sb.AppendLine($"Office: {Office?.Name}");

            return sb.ToString();
        }
    }
}
