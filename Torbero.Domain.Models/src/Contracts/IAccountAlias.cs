using Torbero.Domain.Models.Roster;

namespace Torbero.Domain.Models.Contracts
{
    /// <summary>
    /// UserAccount or SecurityAccount, this provides acces to Alias and ID in all cases
    /// </summary>
    public interface IAccountAlias
    {
        /// <summary>
        /// Common alias view over a user or security account.
        /// </summary>
        string Alias { get; set; }
        int AccountId { get; }
        AccountType Type { get; }
    }
}
