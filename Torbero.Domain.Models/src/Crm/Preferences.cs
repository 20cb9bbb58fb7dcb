using Torbero.Domain.Models.Authorization;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace Torbero.Domain.Models.Crm
{
	/// <summary>
	/// Per-owner settings stored as name/value entries; the constants are the known entry names.
	/// </summary>
	public class Preferences : Resource<Guid, int>, IIdentifiable, IOwned
	{
		/// <summary>
		/// String response for a person who is a broker
		/// "" for send to broker
		/// "email@email.com" for additional
		/// </summary>
		public const String CcBroker = "ccBroker";

		/// <summary>
		/// url string to where everything is redirected to
		/// </summary>
		public const String WebsiteRedirectTo = "websiteRedirectTo";

		public const String SignatureBlock = "signatureBlock";

		[Obsolete("Not supported")]
		public const String ExchangeSync = "exchangeSync";

		[Obsolete("Not supported")]
		public const String ExchangeSyncAlternateMailbox = "exchangeSyncAlternateMailbox";

		public Preferences()
		{
			ResourceTypeName = GetType().FullName;
		}

		public string Owner { get; set; }
		public int? OwnerId { get; set; }
		public IEnumerable<Entry> Entries { get; set; }

		/// <summary>
		/// Derived from OwnerId and kept out of JSON, so there is nothing to restore on
		/// deserialize.
		/// </summary>
		[JsonIgnore]
		public override IEnumerable<int> Owners
		{
			get
			{
				// No owner id gives an empty owner list rather than null.
				if (OwnerId.HasValue == false)
					return new int[0];

				return new[] { OwnerId.Value };
			}
			// Setter ignores the value; Owners always follows OwnerId.
			set { }
		}

		public class Entry
		{
			public int Id { get; set; }
			public String Name { get; set; }
			public String Value { get; set; }
		}
	}
}
