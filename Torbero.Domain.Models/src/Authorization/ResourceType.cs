/*
 * Record for a named resource type: its type string, whether it is restricted, an id and a display
 * name. ToString lists each value on its own line, after the base object text.
 */
using Torbero.Domain.Models.Contracts;
using System;
using System.Text;

namespace Torbero.Domain.Models.Authorization
{
    public class ResourceType : IIdentifiable, IIdentifiable<int>, INamed
    {
        public string Type { get; set; }
        public bool IsRestricted { get; set; }
        public int Id { get; set; }
        public string Name { get; set; }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine( base.ToString() );
            sb.AppendLine($"{nameof(Id)}: {Id}");
            sb.AppendLine( "Name: " + Name );
            sb.AppendLine($"{nameof(IsRestricted)}: {IsRestricted}");
            sb.AppendLine( "Type: " + Type );

            return sb.ToString();
        }
    }
}
