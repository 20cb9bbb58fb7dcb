/*
 * A resource with exactly one owner. Owners is always computed as a one-item array of OwnerId, and
 * ParentOwners is always a new empty dictionary. Assignments to either are discarded and both are
 * left out of JSON. The constructor sets the type name to Campaign's full name.
 */
using Torbero.Domain.Models.Crm;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Text;

namespace Torbero.Domain.Models.Authorization
{
    public class SingleOwnerResource<K> : Resource<K, K>
    {
        public SingleOwnerResource()
        {
            ResourceTypeName = typeof( Campaign ).FullName;
        }
        public virtual int OwnerId { get; set; }

        [JsonIgnore]
        public override IEnumerable<int> Owners { get => new int[] { OwnerId }; set { } }

        [JsonIgnore]
        public override IDictionary<K, IEnumerable<int>> ParentOwners { get => new Dictionary<K, IEnumerable<int>>(); set { } }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine( base.ToString() );
            sb.AppendLine($"{nameof(OwnerId)}: {OwnerId}");

            return sb.ToString();
        }
    }
}
