/*
 * Ownership of a list, carried both as a string and as a nullable integer id.
 */
namespace Torbero.Domain.Models.Crm
{
    public interface IListOwned
    {
        string ListOwner { get; set; }
        int? ListOwnerId { get; set; }
    }
}
