namespace Torbero.Domain.Models.Crm {
	using System;
	using Torbero.Domain.Models.Contracts;

	/// <summary>
	/// Links a contact to a list and carries the owners of both sides; either owner id may be
	/// absent.
	/// </summary>
	public class ListContact : IContactOwned, IListOwned {
		/// <summary>
		/// Get&amp;Set Property for RowId.
		/// </summary>
		public Int64 RowId { get; set; }
		/// <summary>
		/// Get&amp;Set Property for ListId.
		/// </summary>
		public Guid ListId { get; set; }
		/// <summary>
		/// Get&amp;Set Property for ContactId.
		/// </summary>
		public Guid ContactId { get; set; }
		/// <summary>
		/// Get&amp;Set Property for ContactOrderBy.
		/// </summary>
		public string ContactOrderBy { get; set; }
		/// <summary>
		/// Get&amp;Set Property for ContactOwner.
		/// </summary>
		public String ContactOwner { get; set; }
		/// <summary>
		/// Get&amp;Set Property for ContactOwnerId.
		/// </summary>
		public Nullable<Int32> ContactOwnerId { get; set; }
		/// <summary>
		/// Get&amp;Set Property for ListOwner.
		/// </summary>
		public String ListOwner { get; set; }
		/// <summary>
		/// Get&amp;Set Property for ListOwnerId.
		/// </summary>
		public Nullable<Int32> ListOwnerId { get; set; }
	}
}
