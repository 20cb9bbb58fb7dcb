/*
 * Read-only email and first and last name, for anything that can be addressed by name.
 */
namespace Torbero.Domain.Models.Crm
{
    public interface INameable
    {
        string Email { get; }
        string FirstName { get; }
        string LastName { get; }
    }
}
