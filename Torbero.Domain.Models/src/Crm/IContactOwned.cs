/*
 * Ownership of a contact, carried both as a string and as a nullable integer id.
 */
namespace Torbero.Domain.Models.Crm
{
    public interface IContactOwned
    {
        string ContactOwner { get; set; }
        int? ContactOwnerId { get; set; }
    }
}
