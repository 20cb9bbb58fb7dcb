/*
 * Combines IOwned and IResource with a SharingScope of Owner, Group or Everyone.
 */
using Torbero.Domain.Models.Authorization;

namespace Torbero.Domain.Models.Crm
{
    public interface ISharedResource<K, PK> : IOwned, IResource<K, PK>
    {
        SharingScope Scope { get; set; }
    }
}
