/*
 * Account lookups: the current account alias, user account and user account id, and lookups by
 * alias that return an id, an alias record or a security account.
 */
using Torbero.Domain.Models.Roster;

namespace Torbero.Domain.Models.Contracts
{
    public interface IAccountFactory
    {
        IAccountAlias CurrentAccountAlias();
        int? CurrentUserAccountId();
        UserAccount CurrentUserAccount();
        int? FindIdByAlias(string alias);
        IAccountAlias FindAccountAliasByAlias(string alias);
        SecurityAccount FindSecurityAccountByAlias(string alias);
    }
}
