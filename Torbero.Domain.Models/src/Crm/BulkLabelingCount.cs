/*
 * Maps string keys to integer counts. ToString prints Dictionary's own ToString, which is its type
 * name and not its entries.
 */
using System.Collections.Generic;
using System.Text;

namespace Torbero.Domain.Models.Crm
{
    public class BulkLabelingCount
    {
        public Dictionary<string, int> LabelCount { get; set; }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(base.ToString());
            sb.AppendLine($"{nameof(LabelCount)}: {LabelCount.ToString()}");
            return sb.ToString();
        }
    }
}
