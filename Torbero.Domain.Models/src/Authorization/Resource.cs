/*
 * Base resource record: an id of type K, owner ids, and parent owners keyed by PK. The constructor
 * stores the runtime type's full name, so a subclass instance records its own class name unless a
 * caller replaces it. Owner collections start empty, and the virtual members let subclasses
 * replace how owners are stored.
 */
using Torbero.Domain.Models.Contracts;
using Torbero.Utility;
using System.Collections.Generic;
using System.Text;

namespace Torbero.Domain.Models.Authorization
{
    public class Resource<K, PK> : IResource<K, PK>
    {
        public Resource()
        {
            ResourceTypeName = GetType().FullName;
        }
        public virtual K Id { get; set; }
        public virtual IEnumerable<int> Owners { get; set; } = new List<int>();
        public virtual IDictionary<PK, IEnumerable<int>> ParentOwners { get; set; } = new Dictionary<PK, IEnumerable<int>>();

        public virtual string ResourceTypeName { get; set; }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine( base.ToString() );
            sb.AppendLine($"{nameof(Id)}: {Id}");
            sb.AppendLine( "ResourceTypeName: " + ResourceTypeName );
            sb.AppendLine( "Owners: " + Owners.ToCommaSeparatedValues() );
            sb.AppendLine( "ParentOwners: " + ParentOwners.ToCommaSeparatedValues() );

            return sb.ToString();
        }
    }
}
