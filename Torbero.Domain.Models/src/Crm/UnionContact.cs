using Torbero.Domain.Models.Json;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Torbero.Domain.Models.Crm
{
	/// <summary>
	/// Contact built by merging; the pointer maps record which slot each e-mail, address or phone
	/// came from.
	/// </summary>
	public class UnionContact : Contact
	{
		public UnionContact()
		{
			EmailPointers = new Dictionary<EmailPointer, int>();
			AddressPointers = new Dictionary<AddressPointer, int>();
			PhonePointers = new Dictionary<PhonePointer, int>();
		}

		public Dictionary<EmailPointer, int> EmailPointers { get; set; }
		public Dictionary<AddressPointer, int> AddressPointers { get; set; }
		public Dictionary<PhonePointer, int> PhonePointers { get; set; }
		public int? NotePointer { get; set; }

		#region explicit functions

		/// <summary>
		/// Return a copy of the contact that holds its own lists of emails, addresses, phones, notes and labels
		/// </summary>
		public UnionContact DeepCopy()
		{
			// MemberwiseClone shares list references, so each list is replaced below before it is
			// filled.
			var newContact = (UnionContact)this.MemberwiseClone();

			newContact.Emails = new List<Email>();
			newContact.Addresses = new List<Address>();
			newContact.PhoneNumbers = new List<Phone>();
			newContact.Notes = new List<Note>();
			newContact.Labels = new List<Label>();

			// Only the lists are new; the items in them are the same objects as in the source.
			foreach (var item in Emails)
				newContact.Emails.Add(item);

			foreach (var item in Addresses)
				newContact.Addresses.Add(item);

			foreach (var item in PhoneNumbers)
				newContact.PhoneNumbers.Add(item);

			foreach (var item in Notes)
				newContact.Notes.Add(item);

			foreach (var item in Labels)
				newContact.Labels.Add(item);

			return newContact;
		}

		/// <summary>
		/// Casting operator does not work when inherited types are both serializable,
		/// this is the work around, also you can't cast from base to class
		/// </summary>
		public Contact CastToContact()
		{
			// Returns a shallow clone that shares the pointer dictionaries and lists with this
			// instance.
			return (Contact)this.MemberwiseClone();
		}

		#endregion

		#region enums

		/// <summary>
		/// Unknown = -1 is the value the tolerant converter can fall back to for unrecognized
		/// input.
		/// </summary>
		[JsonConverter(typeof(TolerantEnumConverter<AddressPointer>))]
		public enum AddressPointer
		{
			Unknown = -1,

			BusinessAddress = 0,
			HomeAddress = 1,
			OtherAddress = 2
		}

		[JsonConverter(typeof(TolerantEnumConverter<EmailPointer>))]
		public enum EmailPointer
		{
			Unknown = -1,

			Email2 = 0,
			Email3 = 1
		}

		[JsonConverter(typeof(TolerantEnumConverter<MergeDirection>))]
		public enum MergeDirection
		{
			Unknown = -1,

			SourceToTarget = 0,
			TargetToSource = 1
		}

		[JsonConverter(typeof(TolerantEnumConverter<PhonePointer>))]
		public enum PhonePointer
		{
			Unknown = -1,

			HomePhone1 = 0,
			HomePhone2 = 1,
			BusinessPhone1 = 2,
			BusinessPhone2 = 3,
			MobilePhone = 4
		}

		#endregion
	}
}
