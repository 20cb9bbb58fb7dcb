/*
 * Adds a Description to SellerReportEntry; the inherited ToString does not print it.
 */
namespace Torbero.Domain.Models.SellerReport
{
	public class SellerReportEntryExtended : SellerReportEntry
	{
		public string Description { get; set; }
	}
}
