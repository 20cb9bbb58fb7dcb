/*
 * Domain models for campaign membership and for requests that target a campaign by its Guid.
 * ToEmailSubscriberNames joins a page of contact names with subscriber records on ContactGuid.
 * ToEmailSubscriberName then copies each matched contact into an EmailSubscriberName that carries
 * the subscriber's status and campaign. The request classes share EmailCampaignRequest's account
 * and campaign fields, and each ToString adds its own lines to its base's output.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using Torbero.Domain.Models.Crm;
using Torbero.Utility;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using IIdentifiable = Torbero.Domain.Models.Contracts.IIdentifiable;

namespace Torbero.Domain.Models.Email
{
	/// <summary>
	/// This object represents a membership in an Email Campaign. This allows us to track who has received an Email Campaign.  We can also
	/// assign different <see cref="SubscriptionStatus"/>es which will allow us to collect the GUID of a <see cref="Contact"/> for either
	/// subscribing/unsubscribing to a <see cref="EmailCampaign"/>.
	/// </summary>
	public class EmailSubscriber : Identifiable<int>
	{
		public virtual Guid CampaignGuid { get; set; }
		/// <summary>
		/// Held as a string, not a Guid, so matching it against contact Ids is a string comparison.
		/// </summary>
		public string ContactGuid { get; set; }

		[JsonConverter(typeof(StringEnumConverter))]
		[DefaultValue(SubscriptionStatus.Unknown)]
		public SubscriptionStatus SubscriptionStatus { get; set; }

		public override string ToString()
		{
			var sb = new StringBuilder();
			sb.AppendLine(base.ToString());

			sb.AppendLine($"{nameof(CampaignGuid)}: {CampaignGuid}");
			sb.AppendLine($"ContactGuid: {ContactGuid}");
			return sb.ToString();
		}
	}

	public static class EmailSubscriberNameExtensions
	{
		/// <summary>
		/// Output follows subscriber order: each subscriber adds at most one entry, built from the
		/// first contact whose Id equals its ContactGuid exactly, and subscribers with no such
		/// contact are dropped. For contacts [A, B, C] and subscribers [B, D], Data holds only B.
		/// </summary>
		public static EmailSubscriberNames ToEmailSubscriberNames(this ContactNames value, IEnumerable<EmailSubscriber> subscribers)
		{
			if (value == null) return null;
			var names = new EmailSubscriberNames();
			var filteredValues = new List<EmailSubscriberName>();
			var currentList = value.Data.ToListEmptyForNull();
			foreach (var subscriber in subscribers.ToListEmptyForNull())
			{
				// This match is ordinal and case-sensitive, so for a pair found this way the
				// case-insensitive Id check in ToEmailSubscriberName never throws.
				var wrapperValue = currentList.Where(n => n.Id == subscriber.ContactGuid).FirstOrDefault();
				if (wrapperValue != null)
				{
					var subscriberName = ToEmailSubscriberName(wrapperValue, subscriber);
					if (subscriberName != null) filteredValues.Add(subscriberName);
				}
			}
			names.Data = filteredValues;
			// Total is the contact page's total, not the filtered count, so it can be larger than
			// Data's size.
			names.Total = value.Total;
			return names;
		}

		/// <summary>
		/// Copies the contact's fields first, and adds subscriber data only after checking that
		/// both refer to the same contact.
		/// </summary>
		public static EmailSubscriberName ToEmailSubscriberName(this ContactName value, EmailSubscriber subscriber)
		{
			if (value == null) return null;
			var subscriberName = new EmailSubscriberName()
			{
				Email = value.Email,
				Id = value.Id,
				FirstName = value.FirstName,
				LastName = value.LastName,
				OwnerId = value.OwnerId,
				PropertyTrackerAssignedToOwner = value.PropertyTrackerAssignedToOwner
			};
			// With no subscriber the result is a plain contact copy, and its SubscriptionStatus
			// and CampaignGuid keep their defaults.
			if (subscriber == null) return subscriberName;
			// Ids that differ only in letter case count as the same contact; any other difference
			// throws ArgumentException.
			if (!string.Equals(subscriberName.Id, subscriber.ContactGuid, StringComparison.OrdinalIgnoreCase))
				throw new ArgumentException($"Mismatch: Id: {value.Id} != ContactGuid: {subscriber.ContactGuid}");

			subscriberName.SubscriptionStatus = subscriber.SubscriptionStatus;
			subscriberName.CampaignGuid = subscriber.CampaignGuid;
			// After a case-insensitive match, Id takes the subscriber's spelling of the Guid.
			subscriberName.Id = subscriber.ContactGuid;

			return subscriberName;
		}
	}

	public class EmailSubscriberNames : Names<EmailSubscriberName>
	{
	}

	public class EmailSubscriberName : ContactName
	{
		public Guid CampaignGuid { get; set; }
		public int? LastSentEmailId { get; set; }
		public DateTimeOffset? LastSentDateTime { get; set; }

		[JsonConverter(typeof(StringEnumConverter))]
		[DefaultValue(SubscriptionStatus.Unknown)]
		public SubscriptionStatus SubscriptionStatus { get; set; }

		public override string ToString()
		{
			var sb = new StringBuilder();
			sb.AppendLine(base.ToString());

			sb.AppendLine($"{nameof(CampaignGuid)}: {CampaignGuid}");
			sb.AppendLine($"{nameof(LastSentEmailId)}: {LastSentEmailId}");
			sb.AppendLine($"{nameof(LastSentDateTime)}: {LastSentDateTime}");
			return sb.ToString();
		}
	}

	public class EmailCampaignRequest
	{
		/// <summary>
		/// <see cref="EmailCampaignRequest"/> must contain a <see cref="CampaignGuid"/>. We should not
		/// allow this resource to be null/empty/default/etc.
		/// </summary>
		public Guid CampaignGuid { get; set; } = Guid.Empty;

		/// <summary>
		/// <see cref="EmailCampaignRequest"/> must contain the account requesting something,
		/// see <see cref="Users.IAccount"/>
		/// </summary>
		public int AccountId { get; set; }

		/// <summary>
		/// base.ToString here is object's, which returns the runtime type name, so the output of
		/// derived requests starts with their own type name.
		/// </summary>
		public override string ToString()
		{
			var sb = new StringBuilder();
			sb.AppendLine(base.ToString());
			sb.AppendLine($"{nameof(AccountId)}: {AccountId}");
			sb.AppendLine($"{nameof(CampaignGuid)}: {CampaignGuid}");

			return sb.ToString();
		}
	}

	public class EmailSubscriptionRequest : EmailCampaignRequest
	{
		public override string ToString()
		{
			var sb = new StringBuilder();
			sb.AppendLine(base.ToString());
			sb.AppendLine($"ContactGuidList: {ContactGuidList.ToCommaSeparatedValues()}");

			return sb.ToString();
		}

		public IEnumerable<string> ContactGuidList { get; set; } = Array.Empty<string>();
	}

	public class EmailSubscriptionAddBySearchRequest : EmailCampaignRequest
	{
		public override string ToString()
		{
			var sb = new StringBuilder();
			sb.AppendLine(base.ToString());
			sb.AppendLine($"SearchText: {SearchText}");
			sb.AppendLine($"CategoryList: {CategoryList.ToCommaSeparatedValues()}");
			sb.AppendLine($"{nameof(CampaignGuid)}: {CampaignGuid}");
			return sb.ToString();
		}

		public string SearchText { get; set; } = string.Empty;
		public IEnumerable<string> CategoryList { get; set; } = Array.Empty<string>();
	}
}
