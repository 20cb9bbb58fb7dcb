/*
 * A principal for access checks: an int id, the type names it administers or is authorized for,
 * and delegations from IDelegatable.
 */
using System.Diagnostics.CodeAnalysis;

namespace Torbero.Domain.Models.Authorization
{
    public interface IAuthorizable : IDelegatable
    {
        int Id { get; }
        IEnumerable<string> AdministrativeTypes { get; }
        IEnumerable<string> AuthorizedTypes { get; }
    }
}
