/*
 * Carries a set of integer ids for a batch request, with IdList starting as an empty array.
 * ToString prints the type name and then the ids through the utility's comma-separated formatter.
 */
namespace Torbero.Domain.Models.RealEstate
{
    using Torbero.Utility;

    using System.Collections.Generic;
    using System.Text;

    public class BatchRequest
    {
        /// <summary>
        /// Gets/Sets the list of ids.
        /// </summary>
        public IEnumerable<int> IdList { get; set; } 
            = System.Array.Empty<int>();

        /// <inheritdoc/>
        public override string ToString()
        {
            var result = new StringBuilder();

            result.AppendLine(base.ToString());
            result.AppendLine("IdList: " + this.IdList.ToCommaSeparatedValues());

            return result.ToString();
        }
    }
}
