/*
 * Carries an Id and a list of resource type ids. ToString prints the type name, the Id and the ids
 * joined as comma-separated values.
 */
using Torbero.Utility;
using System.Collections.Generic;
using System.Text;

namespace Torbero.Domain.Models.Web.MyDeskApi
{
    public class DelegateRequest
    {
        public int Id { get; set; }
        /// <summary>
        /// Defaults to an empty array, so ToString has a sequence to join when none was sent.
        /// </summary>
        public IEnumerable<string> ResourceTypeIds { get; set; } = new string[] { };
        
        public override string ToString()
        {
            var sb = new StringBuilder();

            sb.AppendLine(base.ToString());
            sb.AppendLine($"{nameof (Id)}: {Id}");
            sb.AppendLine($"{nameof (ResourceTypeIds)}: {ResourceTypeIds.ToCommaSeparatedValues()}");

            return sb.ToString();
        }
    }
}
