/*
 * Adds a delegation map, keyed by int id with lists of type names, to a resource so delegation
 * checks can see it; ToString appends that map to the base output.
 */
using Torbero.Domain.Models.Contracts;
using Torbero.Utility;
using System.Collections.Generic;
using System.Text;

namespace Torbero.Domain.Models.Authorization
{
    public class DelegatableResource<PK> : Resource<int, PK>, IDelegatableResource<PK>, IDelegatable
    {
        public IDictionary<int, IEnumerable<string>> Delegations { get; set; } = new Dictionary<int, IEnumerable<string>>();

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine( base.ToString() );
            sb.AppendLine( "Delegations: " + Delegations.ToCommaSeparatedValues() );

            return sb.ToString();
        }
    }
}
