/*
 * Contract for access checks. It answers whether a principal may reach a resource type or a single
 * resource keyed by int or Guid, or every resource in a set keyed by int, long or Guid. It also
 * picks the searchable ids from delegatable resources, lists delegations and returns the principal
 * produced by impersonation.
 */
using Torbero.Domain.Models.Roster;
using System.Diagnostics.CodeAnalysis;

namespace Torbero.Domain.Models.Authorization
{
    public interface IAuthorizer
    {
        IEnumerable<int> Searchable(IAuthorizable authorizable, IEnumerable<IDelegatableResource<int>> resource);
        bool CanAccess(IAuthorizable authorizable, Type resourceType);
        bool CanAccess(IAuthorizable authorizable, IResource<int, int> resource);
        bool CanAccess(IAuthorizable authorizable, IResource<Guid, int> resource);
        bool CanAccessAll(IAuthorizable authorizable, IEnumerable<IResource<int, int>> resources);
        bool CanAccessAll(IAuthorizable authorizable, IEnumerable<IResource<long, int>> resources);
        bool CanAccessAll(IAuthorizable authorizable, IEnumerable<IResource<Guid, int>> resources);
        IEnumerable<IAuthorizable> Delegations(IAuthorizable authorizable);

        IAuthorizable Impersonate(IAuthorizable impersonator, IAuthorizable subject);
    }
}
