/*
 * Links a seller report GUID to a contact GUID kept as a string, on top of an int-keyed
 * Identifiable; ToString prints the base text, then both values, one per line.
 */
using System;
using System.Text;

namespace Torbero.Domain.Models.SellerReport
{
	public class SellerReportSubscriber : Identifiable<int>
	{
		public Guid SellerReportGuid { get; set; }
		public string ContactGuid { get; set; }

		public override string ToString()
		{
			var builder = new StringBuilder();
			builder.AppendLine(base.ToString());
			builder.AppendLine(string.Format("{0}: {1}", "SellerReportGuid", SellerReportGuid));
			builder.AppendLine("ContactGuid: " + ContactGuid);
			return builder.ToString();
		}
	}
}
