using Torbero.Domain.Models.ThirdParty;

namespace Torbero.Domain.Models.Roster
{
    /// <summary>
    /// Base class used when linking a user to a third party user.
    /// </summary>
    public class ThirdPartyLinkInfo : LinkInfo
    {
    }
}
