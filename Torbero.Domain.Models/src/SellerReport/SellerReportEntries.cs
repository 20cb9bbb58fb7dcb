/*
 * Result shape of ReportEntriesByType: one SellerReportEntryType per site host, with its rows and
 * their summed non-null Actions.
 */
using System.Collections.Generic;

namespace Torbero.Domain.Models.SellerReport
{
	public class SellerReportEntries
	{
		public List<SellerReportEntryType> Entries { get; set; }
		public  class SellerReportEntryType
		{
			public string SiteHost { get; set; }
			public int TotalActions { get; set; }
			public List<SellerReportEntry.ReportEntry> Entries { get; set; }
		}
	}
}
