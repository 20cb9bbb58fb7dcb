/*
 * Holds an identity for authorization checks: an id, the type names it may use, the type names it
 * administers, and delegations that map an int id to a list of type names. Every collection starts
 * empty, so it is non-null unless a caller sets it to null. ToString writes one labelled line per
 * member for logs.
 */
using Torbero.Utility;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Text;

namespace Torbero.Domain.Models.Authorization
{
    [KnownType( typeof( IAuthorizable ) )]
    public class Authorizable : IAuthorizable, IDelegatable
    {
        public int Id { get; set; }
        public IDictionary<int, IEnumerable<string>> Delegations { get; set; } = new Dictionary<int, IEnumerable<string>>();
        public IEnumerable<string> AuthorizedTypes { get; set; } = new string[0];
        public IEnumerable<string> AdministrativeTypes { get; set; } = new string[0];

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine( base.ToString() );
            sb.AppendLine($"{nameof(Id)}: {Id}");
            sb.AppendLine( "AuthorizedTypes: " + AuthorizedTypes.ToCommaSeparatedValues() );
            sb.AppendLine( "AdministrativeTypes: " + AdministrativeTypes.ToCommaSeparatedValues() );
            sb.AppendLine( "Delegations: " + Delegations.ToCommaSeparatedValues() );

            return sb.ToString();
        }
    }
}
