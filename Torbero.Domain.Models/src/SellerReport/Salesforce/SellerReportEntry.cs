/*
 * One dated, nullable action count in a SalesforceSellerReport's ReportEntries.
 */
using System;

namespace Torbero.Domain.Models.SellerReport.Salesforce
{
	public class SellerReportEntry
	{
		public DateTime DateTime { get; set; }
		public int? Actions { get; set; }
	}
}
