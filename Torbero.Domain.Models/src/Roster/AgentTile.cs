/*
 * An Account extended with person name parts, a tag line, and lists of office memberships,
 * designations and languages. The name parts and lists start empty, while TagLine starts null.
 */
namespace Torbero.Domain.Models.Roster
{
    using System.Collections.Generic;

    public class AgentTile : Account
    {
        public string FirstName { get; set; } = string.Empty;

        public string MiddleName { get; set; } = string.Empty;

        public string LastName { get; set; } = string.Empty;

        public string TagLine { get; set; }

        public IEnumerable<UserOfficeMember> OfficeMembers { get; set; } = new List<UserOfficeMember>();

        public IEnumerable<Designation> Designations { get; set; } = new List<Designation>();

        public IEnumerable<Language> Languages { get; set; } = new List<Language>();
    }
}
