/*
 * Holds one report week's status and dated per-host action rows for a seller report; the
 * ReportEntry rows are what the Extensions methods sum, relabel and group. ToString prints the
 * type name, then identity, week and status, one per line, but not the rows.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Torbero.Domain.Models.Contracts;
using Torbero.Domain.Models.Crm;

namespace Torbero.Domain.Models.SellerReport
{
	public class SellerReportEntry : IUnique
	{
		public Guid Id { get; set; }
		public Guid SellerReportId { get; set; }
		public int ReportWeek { get; set; }
		public EmailStatus Status { get; set; }
		public List<ReportEntry> ReportEntries { get; set; }

		public override string ToString()
		{
			var builder = new StringBuilder();
			// The base is object, so this first line is the type's full name.
			builder.AppendLine(base.ToString());
			builder.AppendLine(string.Format("{0}: {1}", "Id", Id));
			builder.AppendLine(string.Format("{0}: {1}", "SellerReportId", SellerReportId));
			builder.AppendLine(string.Format("{0}: {1}", "ReportWeek", ReportWeek));
			builder.AppendLine(string.Format("{0}: {1}", "Status", Status));
			return builder.ToString();
		}
		/// <summary>
		/// A null or empty SiteHost marks the row as mobile app traffic in TotalViewsForMobileApp.
		/// </summary>
		public class ReportEntry
		{
			public DateTime DateTime { get; set; }
			public string SiteHost { get; set; }
		    public string Description { get; set; }
			public int? Actions { get; set; }
		}
	}
}
