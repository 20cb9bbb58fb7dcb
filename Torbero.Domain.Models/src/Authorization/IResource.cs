/*
 * A resource with an id of type K, its owner ids, owner ids per parent keyed by PK, and a type
 * name.
 */
using Torbero.Domain.Models.Contracts;
using System.Diagnostics.CodeAnalysis;

namespace Torbero.Domain.Models.Authorization
{
    public interface IResource<K, PK> : IIdentifiable<K>
    {
        IEnumerable<int> Owners { get; }
        IDictionary<PK, IEnumerable<int>> ParentOwners { get; }
        string ResourceTypeName { get; }
    }
}
