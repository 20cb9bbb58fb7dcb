/*
 * Records one contact attending a listing's open house on a given date, and prints every field
 * line by line in ToString.
 */
namespace Torbero.Domain.Models.Crm {
	using System;
	using System.Text;
	using Torbero.Domain.Models.Contracts;

	public class OpenHouseAttendance : IIdentifiable<Int32> {
		public virtual Int32 Id { get; set; }

		public Guid ContactGuid { get; set; }

		public DateTime Date { get; set; }

		public Int32 ListingId { get; set; }

		public override string ToString() {
			var builder = new StringBuilder();

			// base here is object.ToString, so the first line is the type's full name.
			builder.AppendLine(base.ToString());
			builder.AppendLine($"{nameof(Id)}: {Id}");
			builder.AppendLine($"{nameof(ContactGuid)}: {ContactGuid}");
			builder.AppendLine($"{nameof(Date)}: {Date}");
			builder.AppendLine($"{nameof(ListingId)}: {ListingId}");

			return builder.ToString();
		}
	}
}
