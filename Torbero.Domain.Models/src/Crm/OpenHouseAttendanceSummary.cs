/*
 * Holds a count and the most recent date for one listing, and prints them line by line in
 * ToString.
 */
namespace Torbero.Domain.Models.Crm {
	using System;
	using System.Text;

	public class OpenHouseAttendanceSummary {
		public int Count { get; set; }

		public int ListingId { get; set; }

		public DateTime MostRecent { get; set; }

		public override string ToString() {
			var builder = new StringBuilder();

			// object.ToString returns the runtime type's name, so subclasses show their own name
			// on this line.
			builder.AppendLine(base.ToString());
			builder.AppendLine($"{nameof(Count)}: {Count}");
			builder.AppendLine($"{nameof(ListingId)}: {ListingId}");
			builder.AppendLine($"{nameof(MostRecent)}: {MostRecent}");

			return builder.ToString();
		}
	}
}
