/*
 * An Account that adds authorization data. It holds authorized and administrative type-name lists,
 * plus delegations that map an int key to a list of type names. All three are marked Private and
 * start empty; Company and Office derive from this type.
 */
namespace Torbero.Domain.Models.Roster
{
    using System.Collections.Generic;
    using Authorization;
    using Attributes;
    using Utility;

    public class SecurityAccount : Account, IDelegatableResource<int>
    {
        [Private]
        public IEnumerable<string> AuthorizedTypes { get; set; } = new List<string>();

        [Private]
        public IEnumerable<string> AdministrativeTypes { get; set; } = new List<string>();

        [Private]
        public IDictionary<int, IEnumerable<string>> Delegations { get; set; } = new Dictionary<int, IEnumerable<string>>();
    }
}
