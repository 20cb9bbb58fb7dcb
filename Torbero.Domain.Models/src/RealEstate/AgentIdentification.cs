/*
 * Holds one agent-to-team mapping with a primary flag and a mapping type. ToString writes each
 * value on its own line, after the type name that the inherited object ToString supplies.
 */
namespace Torbero.Domain.Models.RealEstate
{
    using System.Text;

    /// <summary>
    /// Common entity for mapping
    /// Agent&lt;--&gt;Team&lt;--&gt;Listing.
    /// </summary>
    /// <remarks>Represents all Agent/Team and Listing mappings.</remarks> 
    public class AgentIdentification
    {
        public int AgentId { get; set; }

        public int? TeamId { get; set; }

        public bool IsPrimary { get; set; }

        public AgentMappingType MappingType { get; set; }

        /// <inheritdoc/>
        public override string ToString()
        {
            var result = new StringBuilder();

            result.AppendLine(base.ToString());
            result.AppendLine(string.Format("{0}: {1}", "AgentId", this.AgentId));
            // A null TeamId formats as an empty value, so the line reads "TeamId: ".
            result.AppendLine(string.Format("{0}: {1}", "TeamId", this.TeamId));
            result.AppendLine(string.Format("{0}: {1}", "IsPrimary", this.IsPrimary));
            result.AppendLine(string.Format("{0}: {1}", "MappingType", this.MappingType));

            return result.ToString();
        }
    }
}
