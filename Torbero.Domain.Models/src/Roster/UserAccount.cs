using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Text;
using Torbero.Domain.Models.Attributes;
using Torbero.Utility;

namespace Torbero.Domain.Models.Roster
{
    /// <summary>
    /// Security account that belongs to an individual user.
    /// </summary>
    [KnownType(typeof(User))]
    public class UserAccount : SecurityAccount
    {
        /// <summary>
        /// Identifies this record by it's derived type.
        /// </summary>
        public override AccountType Type { get { return AccountType.User; } }

        /// <summary>
        /// Eula and persona fields carry the Private attribute, which separates them from the
        /// public profile fields.
        /// </summary>
        [Private]
        public bool EulaAgreed { get; set; }

        [Private]
        public DateTime? EulaAgreedTime { get; set; }

        /// <summary>
        /// Office memberships back User.LocationName, which picks the first one flagged
        /// IsPrimaryOffice.
        /// </summary>
        public List<UserOfficeMember> OfficeMembers { get; set; } = new List<UserOfficeMember>();

        public List<OfficeGroupSelection> OfficeGroups { get; set; } = new List<OfficeGroupSelection>();

        [Private]
        public List<PersonaSelection> Personas { get; set; } = new List<PersonaSelection>();

        /// <summary>
        /// Gets a string representation of the UserAccount.
        /// </summary>
        public override string ToString()
        {
            var sb = new StringBuilder();

            sb.AppendLine(base.ToString());
            // Personas must not be null here or ToCommaSeparatedValues in ToString throws.
            sb.AppendLine($"Personas: {Personas.ToCommaSeparatedValues()}");

            return sb.ToString();
        }
    }
}
