/*
 * Supplies default User, Office and Location objects for the roster models.
 */
namespace Torbero.Domain.Models.Roster
{
    public interface IDefaultFactory
    {
        User User();
        Office Office();
        Location Location();
    }
}
