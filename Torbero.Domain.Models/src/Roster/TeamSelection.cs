using Torbero.Domain.Models.Meta;

namespace Torbero.Domain.Models.Roster
{
    /// <summary>
    /// One member of a team, as an IntListItem with the member's role on it.
    /// </summary>
    public class TeamSelection : IntListItem
    {
        /// <summary>
        /// The role the individual plays on that team.
        /// </summary>
        public TeamMemberType MemberType { get; set; }

        /// <summary>
        /// Read-only text form of MemberType, so the role's name travels with the numeric enum
        /// value.
        /// </summary>
        public string MemberTypeText => MemberType.ToString();
    }
}
