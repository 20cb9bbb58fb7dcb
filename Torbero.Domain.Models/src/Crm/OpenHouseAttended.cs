/*
 * Adds the listing's address, MLS listing id and photo to the per-listing attendance summary.
 */
namespace Torbero.Domain.Models.Crm {
	using System;
	using System.Text;
	using Torbero.Domain.Models.RealEstate;

	public class OpenHouseAttended : OpenHouseAttendanceSummary {
		/// <summary>
		/// Address and MlsListingId start non-null, so formatting them needs no null checks.
		/// </summary>
		public Address Address { get; set; } = new Address();

		public string MlsListingId { get; set; } = string.Empty;

		public Uri Photo { get; set; }

		public override string ToString() {
			var builder = new StringBuilder();

			// Summary fields print first, under the runtime type name, and these fields follow.
			builder.AppendLine(base.ToString());
			builder.AppendLine($"{nameof(Address)}: {Address}");
			builder.AppendLine($"MlsListingId: {MlsListingId}");
			builder.AppendLine($"{nameof(Photo)}: {Photo}");

			return builder.ToString();
		}
	}
}
