/*
 * Lists contact GUIDs subscribed to one listing's report; ToString prints the type name, the GUIDs
 * as comma-separated values and the listing id.
 */
using System.Collections.Generic;
using System.Text;
using Torbero.Utility;

namespace Torbero.Domain.Models.SellerReport
{
	public class SellerReportSubscriptions
	{
		public IEnumerable<string> ContactGuidList { get; set; }
		public int ListingId { get; set; }

		public override string ToString()
		{
			var builder = new StringBuilder();
			builder.AppendLine(base.ToString());
			// ToCommaSeparatedValues comes from Torbero.Utility and joins ContactGuidList into one
			// value.
			builder.AppendLine("ContactGuidList: " + ContactGuidList.ToCommaSeparatedValues());
			builder.AppendLine(string.Format("{0}: {1}", "ListingId", ListingId));
			return builder.ToString();
		}
	}
}
