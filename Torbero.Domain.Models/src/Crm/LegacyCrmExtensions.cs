/*
 * Converts between the newer email and contact models and the legacy CRM shapes, in both
 * directions. It does this through enum switches, list helpers that tolerate null, and date
 * encodings. Collection converters call per-item converters, which in turn call the enum and
 * category helpers. ToLegacyCampaignResult and ToLegacyEmailResult then change the items in lists
 * that are already built, to attach emails or owner aliases. Most converters return null for a
 * null input; ToEmailCampaign throws when the owner is missing and modifies the Campaign it
 * receives. Sequence positions are whole days in the new model and seconds in the legacy one.
 */
namespace Torbero.Domain.Models.Crm {
	using System.Collections.Generic;
	using Torbero.Domain.Models.Contracts;
	using Torbero.Domain.Models.Email;
	using Torbero.Domain.Models.Roster;
	using Torbero.Utility;
	using System;
	using System.Linq;

	public static class LegacyCrmExtensions {
		/// <summary>
		/// A null input returns null, so a missing search page passes straight through. Total is
		/// copied as is and is not recounted from the converted contacts.
		/// </summary>
		public static ContactSearchResult ToContactSearchResult(this ContactNames value) {
			if (value == null) {
				return null;
			}

			return new ContactSearchResult {
				Data = value.Data
					.ToContactSearchResultContacts(),
				Total = value.Total
			};
		}

		/// <summary>
		/// Builds the list right away and drops null entries, so Data may hold fewer items than
		/// Total reports.
		/// </summary>
		public static IEnumerable<ContactSearchResult.Contact> ToContactSearchResultContacts(this IEnumerable<ContactName> values) {
			var contacts = new List<ContactSearchResult.Contact>();

			foreach (var value in values) {
				var result = value.ToContactSearchResultContact();

				if (result != null) {
					contacts.Add(result);
				}
			}

			return contacts;
		}

		/// <summary>
		/// Subscriber rows go through the same per-contact converter as the ContactNames overload,
		/// so null rows are dropped here too.
		/// </summary>
		public static ContactSearchResult ToContactSearchResult(this EmailSubscriberNames value) {
			if (value == null) {
				return null;
			}

			var result = new ContactSearchResult {
				Total = value.Total
			};

			var contacts = value.Data
				.ToContactSearchResultContacts();

			result.Data = contacts;

			return result;
		}

		/// <summary>
		/// PrimaryEmail stays unset unless the address has a non-blank character; a blank address
		/// gives a contact with only its id and names.
		/// </summary>
		public static ContactSearchResult.Contact ToContactSearchResultContact(this ContactName value) {
			if (value == null) {
				return null;
			}

			var result = new ContactSearchResult.Contact {
				Id = value.Id,
				FirstName = value.FirstName,
				LastName = value.LastName,
			};

			if (!string.IsNullOrWhiteSpace(value.Email)) {
				result.PrimaryEmail = new Contact.Email {
					EmailAddress = value.Email
				};
			}

			return result;
		}

		/// <summary>
		/// Converts every campaign, then attaches emails in two passes. First, each campaign takes
		/// FirstEmail from the first sequence entry whose CampaignGuid matches its Id. Then it
		/// takes UpcomingEmail from the first matching schedule entry, which also replaces
		/// FirstEmail. So a campaign matched by both ends up with FirstEmail set from the schedule.
		/// Null sequence or schedule arguments become empty lists.
		/// </summary>
		public static CampaignResult ToLegacyCampaignResult(this IEnumerable<EmailCampaign> value, IEnumerable<Torbero.Domain.Models.Email.FirstSequential> sequence = null, IEnumerable<Torbero.Domain.Models.Email.NextScheduled> schedule = null) {
			var sequenceList = sequence.ToListEmptyForNull();
			var scheduleList = schedule.ToListEmptyForNull();

			var result = new CampaignResult {
				Data = value.ToLegacyCampaigns()
			};
			// Total counts the converted campaigns, including null entries produced from null
			// input items.
			result.Total = result.Data.Count();

			// With neither sequences nor schedules there is nothing to attach.
			if (sequenceList.IsNullOrEmpty() && scheduleList.IsNullOrEmpty()) {
				return result;
			}

			// These assignments last because ToLegacyCampaigns returns a built list, so they
			// change the objects held in result.Data. A lazily re-enumerated sequence would build
			// fresh campaigns and lose them.
			foreach (var firstSequence in sequenceList) {
				foreach (var campaign in result.Data) {
					// Skipping campaigns that already have a FirstEmail means the earliest
					// matching sequence entry wins; later entries for the same campaign are
					// ignored.
					if (campaign.FirstEmail != null) {
						continue;
					}

					if (!firstSequence.CampaignGuid.Equals(campaign.Id)) {
						continue;
					}

					campaign.FirstEmail = firstSequence.ToLegacyEmail(firstSequence.Sequence);
				}
			}

			foreach (var nextSchedule in scheduleList) {
				foreach (var campaign in result.Data) {
					// Checking UpcomingEmail keeps only the first matching schedule entry for each
					// campaign.
					if (campaign.UpcomingEmail != null) {
						continue;
					}

					if (!nextSchedule.CampaignGuid.Equals(campaign.Id)) {
						continue;
					}

					campaign.FirstEmail = nextSchedule.ToLegacyEmail(null, nextSchedule.Schedule);
					campaign.UpcomingEmail = campaign.FirstEmail;
				}
			}

			return result;
		}

		/// <summary>
		/// A null input gives an empty list; null elements are kept as null campaigns.
		/// </summary>
		public static IEnumerable<Campaign> ToLegacyCampaigns(this IEnumerable<EmailCampaign> values) {
			return values.ToListEmptyForNull()
				.Select(v => v.ToLegacyCampaign())
				.ToList();
		}

		/// <summary>
		/// Owner starts as the numeric OwnerId in text form, and becomes the alias only when the
		/// alias belongs to the same account. ContactsForList and InclusionLists always get one
		/// default entry each, so they are never null on the result.
		/// </summary>
		public static Campaign ToLegacyCampaign(this EmailCampaign value, IAccountAlias accountAlias = null) {
			if (value == null) {
				return null;
			}

			var result = new Campaign {
				Id = value.CampaignGuid,
				Description = value.Description,
				Name = value.Name,
				OwnerId = value.OwnerId,
				Owner = $"{value.OwnerId}",
				Scope = value.Scope.ToLegacyCampaignScope(),
				Status = value.Status.ToLegacyCampaignStatus(),
				Type = value.Type.ToLegacyCampaignType(),
				PreviewUrl = value.PreviewUrl?.AbsoluteUri,
				Categories = value.Categories.ToLegacyCampaignCategoryList(),
				ContactsForList = new[] {
					new BulkContacts {
						AllContacts = false,
						Categories = Enumerable.Empty<string>(),
						ContactIds = Enumerable.Empty<string>(),
						SearchTerm = string.Empty,
					}
				},
				InclusionLists = new[] {
					new Campaign.List {
						Id = Guid.Empty,
						Name = string.Empty,
						Type = ListType.Default
					}
				}.ToList()
			};

			if ((accountAlias != null) && (result.OwnerId == accountAlias.AccountId)) {
				result.Owner = accountAlias.Alias;
			}

			return result;
		}

		/// <summary>
		/// Requires OwnerId and otherwise throws ArgumentException, whose message includes the
		/// campaign's ToString. For SendOnce campaigns it modifies the input. A blank Name becomes
		/// a generated label holding the current Pacific time, and Categories is replaced by one
		/// category named after the SendOnce enum value.
		/// </summary>
		public static EmailCampaign ToEmailCampaign(this Campaign value) {
			if (value == null) {
				return null;
			}

			if (!value.OwnerId.HasValue) {
				throw new ArgumentException($"Invalid {nameof(value)}: {value}");
			}

			// Computed once, so every generated label uses the same timestamp.
			var now = FormatNow();
			if (value.Type == CampaignType.SendOnce) {
				if (string.IsNullOrWhiteSpace(value.Name)) {
					value.Name = $"Send Once - created {now}";
				}

				// Clearing first makes the SendOnce category the only one sent, whatever
				// categories the caller had set.
				value.Categories.Clear();
				value.Categories.Add(new Campaign.Category {
					Name = Torbero.Domain.Models.Email.CampaignType.SendOnce.ToString()
				});
			}

			var emailCampaign = new EmailCampaign {
				CampaignGuid = value.Id,
				Description = value.Description,
				Scope = value.Scope.ToCrmCampaignScope(),
				Name = value.Name,
				OwnerId = value.OwnerId.Value,
				Status = value.Status.ToEmailCampaignStatus(),
				Type = value.Type.ToCrmCampaignType(),
				Categories = value.Categories.ToCategoryList()
			};
			Uri previewUrl;
			// A PreviewUrl that is not a valid absolute URI leaves the result's PreviewUrl unset
			// instead of raising.
			if (Uri.TryCreate(value.PreviewUrl, UriKind.Absolute, out previewUrl)) {
				emailCampaign.PreviewUrl = previewUrl;
			}

			if ((value.Type == CampaignType.SendOnce) && string.IsNullOrWhiteSpace(emailCampaign.Name)) {
				emailCampaign.Name = value.Name + " - Send Once " + now + ")";
			}

			return emailCampaign;
		}

		/// <summary>
		/// Converts the current UTC time to the Windows zone id Pacific Standard Time. It formats
		/// that time with the current culture's short date and time pattern, followed by the
		/// literal PST. FindSystemTimeZoneById throws TimeZoneNotFoundException when the host has
		/// no zone with that id.
		/// </summary>
		private static string FormatNow() {
			var utcNow = DateTime.UtcNow;
			var pstTimeZone = System.TimeZoneInfo.FindSystemTimeZoneById("Pacific Standard Time");
			var pstNow = TimeZoneInfo.ConvertTimeFromUtc(utcNow, pstTimeZone);

			return $"{pstNow:g} PST";
		}

		/// <summary>
		/// Each named status maps to its counterpart of the same name; any other numeric value
		/// falls to Unknown instead of throwing.
		/// </summary>
		public static Torbero.Domain.Models.Email.CampaignStatus ToEmailCampaignStatus(this CampaignStatus value) {
			switch (value) {
				case CampaignStatus.Unknown:
					return Torbero.Domain.Models.Email.CampaignStatus.Unknown;

				case CampaignStatus.Paused:
					return Torbero.Domain.Models.Email.CampaignStatus.Paused;

				case CampaignStatus.Deleted:
					return Torbero.Domain.Models.Email.CampaignStatus.Deleted;

				case CampaignStatus.Active:
					return Torbero.Domain.Models.Email.CampaignStatus.Active;
			}

			return Torbero.Domain.Models.Email.CampaignStatus.Unknown;
		}

		/// <summary>
		/// Does the reverse of ToEmailCampaignStatus with the same Unknown fallback, so the four
		/// named values convert back unchanged.
		/// </summary>
		public static CampaignStatus ToLegacyCampaignStatus(this Torbero.Domain.Models.Email.CampaignStatus value) {
			switch (value) {
				case Torbero.Domain.Models.Email.CampaignStatus.Unknown:
					return CampaignStatus.Unknown;

				case Torbero.Domain.Models.Email.CampaignStatus.Paused:
					return CampaignStatus.Paused;

				case Torbero.Domain.Models.Email.CampaignStatus.Deleted:
					return CampaignStatus.Deleted;

				case Torbero.Domain.Models.Email.CampaignStatus.Active:
					return CampaignStatus.Active;
			}

			return CampaignStatus.Unknown;
		}

		/// <summary>
		/// None is reported as Scheduled and Partial as Failed, so the legacy status cannot tell a
		/// partial failure from a full one.
		/// </summary>
		public static EmailStatus ToLegacyEmailStatus(this Torbero.Domain.Models.Email.SequenceStatus value) {
			switch (value) {
				case Torbero.Domain.Models.Email.SequenceStatus.None:
					return EmailStatus.Scheduled;

				case Torbero.Domain.Models.Email.SequenceStatus.Failed:
					return EmailStatus.Failed;

				case Torbero.Domain.Models.Email.SequenceStatus.Partial:
					return EmailStatus.Failed;

				case Torbero.Domain.Models.Email.SequenceStatus.Sent:
					return EmailStatus.Sent;
			}

			return EmailStatus.Unknown;
		}

		/// <summary>
		/// Uses the same mapping as the sequence overload, with the explicit Scheduled value
		/// joining None.
		/// </summary>
		public static EmailStatus ToLegacyEmailStatus(this Torbero.Domain.Models.Email.ScheduleStatus value) {
			switch (value) {
				case Torbero.Domain.Models.Email.ScheduleStatus.None:
				case Torbero.Domain.Models.Email.ScheduleStatus.Scheduled:
					return EmailStatus.Scheduled;

				case Torbero.Domain.Models.Email.ScheduleStatus.Failed:
				case Torbero.Domain.Models.Email.ScheduleStatus.Partial:
					return EmailStatus.Failed;

				case Torbero.Domain.Models.Email.ScheduleStatus.Sent:
					return EmailStatus.Sent;
			}

			return EmailStatus.Unknown;
		}

		/// <summary>
		/// Only Failed and Sent keep their meaning; Scheduled, Unknown and Deleted all become None.
		/// Converting that None back with ToLegacyEmailStatus gives Scheduled, so Unknown and
		/// Deleted come back as Scheduled.
		/// </summary>
		public static Torbero.Domain.Models.Email.ScheduleStatus ToScheduleStatus(this EmailStatus value) {
			switch (value) {
				case EmailStatus.Failed:
					return Torbero.Domain.Models.Email.ScheduleStatus.Failed;

				case EmailStatus.Sent:
					return Torbero.Domain.Models.Email.ScheduleStatus.Sent;
			}

			return Torbero.Domain.Models.Email.ScheduleStatus.None;
		}

		/// <summary>
		/// Collapses the statuses into SequenceStatus the same way ToScheduleStatus does.
		/// </summary>
		public static Torbero.Domain.Models.Email.SequenceStatus ToSequenceStatus(this EmailStatus value) {
			switch (value) {
				case EmailStatus.Failed:
					return Torbero.Domain.Models.Email.SequenceStatus.Failed;

				case EmailStatus.Sent:
					return Torbero.Domain.Models.Email.SequenceStatus.Sent;
			}

			return Torbero.Domain.Models.Email.SequenceStatus.None;
		}

		/// <summary>
		/// Sent and Failed emails both count as active templates, and values outside the listed
		/// cases also default to Active rather than Unknown.
		/// </summary>
		public static Torbero.Domain.Models.Email.TemplateStatus ToTemplateStatus(this EmailStatus value) {
			switch (value) {
				case EmailStatus.Scheduled:
				case EmailStatus.Unknown:
					return Torbero.Domain.Models.Email.TemplateStatus.Unknown;

				case EmailStatus.Failed:
				case EmailStatus.Sent:
					return Torbero.Domain.Models.Email.TemplateStatus.Active;

				case EmailStatus.Deleted:
					return Torbero.Domain.Models.Email.TemplateStatus.Deleted;
			}

			return Torbero.Domain.Models.Email.TemplateStatus.Active;
		}

		public static SharingScope ToLegacyEmailScope(this Torbero.Domain.Models.Email.TemplateScope value) {
			switch (value) {
				case Torbero.Domain.Models.Email.TemplateScope.Owner:
					return SharingScope.Owner;

				case Torbero.Domain.Models.Email.TemplateScope.Everyone:
					return SharingScope.Everyone;

				case Torbero.Domain.Models.Email.TemplateScope.Unknown:
					return SharingScope.Unknown;
			}

			return SharingScope.Unknown;
		}

		public static Torbero.Domain.Models.Email.CampaignType ToCrmCampaignType(this CampaignType value) {
			switch (value) {
				case CampaignType.Unknown:
					return Torbero.Domain.Models.Email.CampaignType.Unknown;

				case CampaignType.SendOnce:
					return Torbero.Domain.Models.Email.CampaignType.SendOnce;

				case CampaignType.Scheduled:
					return Torbero.Domain.Models.Email.CampaignType.Scheduled;

				case CampaignType.Sequenced:
					return Torbero.Domain.Models.Email.CampaignType.Sequenced;
			}

			return Torbero.Domain.Models.Email.CampaignType.Unknown;
		}

		public static CampaignType ToLegacyCampaignType(this Torbero.Domain.Models.Email.CampaignType value) {
			switch (value) {
				case Torbero.Domain.Models.Email.CampaignType.Unknown:
					return CampaignType.Unknown;

				case Torbero.Domain.Models.Email.CampaignType.SendOnce:
					return CampaignType.SendOnce;

				case Torbero.Domain.Models.Email.CampaignType.Scheduled:
					return CampaignType.Scheduled;

				case Torbero.Domain.Models.Email.CampaignType.Sequenced:
					return CampaignType.Sequenced;
			}

			return CampaignType.Unknown;
		}

		/// <summary>
		/// SharingScope.Group has no campaign scope and falls through to Unknown.
		/// </summary>
		public static Torbero.Domain.Models.Email.CampaignScope ToCrmCampaignScope(this SharingScope value) {
			switch (value) {
				case SharingScope.Unknown:
					return Torbero.Domain.Models.Email.CampaignScope.Unknown;

				case SharingScope.Everyone:
					return Torbero.Domain.Models.Email.CampaignScope.Everyone;

				case SharingScope.Owner:
					return Torbero.Domain.Models.Email.CampaignScope.Owner;
			}

			return Torbero.Domain.Models.Email.CampaignScope.Unknown;
		}

		/// <summary>
		/// Group is narrowed to Owner, so a Group email comes back from ToLegacyEmailScope as
		/// Owner.
		/// </summary>
		public static Torbero.Domain.Models.Email.TemplateScope ToTemplateScope(this SharingScope value) {
			switch (value) {
				case SharingScope.Unknown:
					return Torbero.Domain.Models.Email.TemplateScope.Unknown;

				case SharingScope.Everyone:
					return Torbero.Domain.Models.Email.TemplateScope.Everyone;

				case SharingScope.Group:
				case SharingScope.Owner:
					return Torbero.Domain.Models.Email.TemplateScope.Owner;
			}

			return Torbero.Domain.Models.Email.TemplateScope.Unknown;
		}

		public static SharingScope ToLegacyCampaignScope(this Torbero.Domain.Models.Email.CampaignScope value) {
			switch (value) {
				case Torbero.Domain.Models.Email.CampaignScope.Unknown:
					return SharingScope.Unknown;

				case Torbero.Domain.Models.Email.CampaignScope.Everyone:
					return SharingScope.Everyone;

				case Torbero.Domain.Models.Email.CampaignScope.Owner:
					return SharingScope.Owner;
			}

			return SharingScope.Unknown;
		}

		/// <summary>
		/// Each template is paired with the first sequence whose EmailGuid matches, and only the
		/// first converted email for each Id is kept. For example, two templates sharing one
		/// EmailGuid yield a single Email. Null or empty templates return an empty array.
		/// </summary>
		public static IEnumerable<Email> ToLegacyEmails(this IEnumerable<Torbero.Domain.Models.Email.EmailTemplate> values, IEnumerable<Torbero.Domain.Models.Email.Sequence> sequenceList) {
			var templates = values.ToListEmptyForNull();
			if (templates.IsNullOrEmpty()) {
				return new Email[0];
			}

			var enumeratedEmailIds = new List<Email>();
			var sequences = sequenceList.ToListEmptyForNull();
			foreach (var value in templates) {
				var sequence = sequences.Where(
					s => s.EmailGuid == value.EmailGuid)
					.FirstOrDefault();
				var converted = value.ToLegacyEmail(sequence);

				// Scans the emails gathered so far, so the first occurrence of an Id wins.
				if (enumeratedEmailIds.Select(l => l.Id).Contains(converted.Id)) {
					continue;
				}

				enumeratedEmailIds.Add(converted);
			}

			return enumeratedEmailIds;
		}

		/// <summary>
		/// Schedule-based counterpart of the sequence overload. With the default null schedules it
		/// converts templates without any campaign data. A call with one argument resolves to this
		/// overload because the sequence overload has no default.
		/// </summary>
		public static IEnumerable<Email> ToLegacyEmails(this IEnumerable<Torbero.Domain.Models.Email.EmailTemplate> values, IEnumerable<Torbero.Domain.Models.Email.Schedule> scheduleList = null) {
			var templates = values.ToListEmptyForNull();
			if (templates.IsNullOrEmpty()) {
				return new Email[0];
			}

			var enumeratedEmailIds = new List<Email>();
			var schedules = scheduleList.ToListEmptyForNull();
			foreach (var value in templates) {
				var schedule = schedules.Where(
					s => s.EmailGuid == value.EmailGuid)
					.FirstOrDefault();
				var converted = value.ToLegacyEmail(null, schedule);

				if (enumeratedEmailIds.Select(l => l.Id).Contains(converted.Id)) {
					continue;
				}

				enumeratedEmailIds.Add(converted);
			}

			return enumeratedEmailIds;
		}

		/// <summary>
		/// Category names are deduplicated, a missing OwnerId becomes 0, and body, CSS and layout
		/// are copied only when a Template object is present.
		/// </summary>
		public static WebEmailTemplate ToTemplate(this Email value) {
			if (value == null) {
				return null;
			}
			Uri previewUrl;
			var result = new WebEmailTemplate {
				Categories = value.Categories.ToListEmptyForNull()
					.Select(c => c.Name)
					.Distinct(),

				EmailGuid = value.Id,
				Inlined = value.TemplateInlined,
				OwnerId = value.OwnerId ?? 0,
				Subject = value.Subject,
				Scope = value.Scope.ToTemplateScope(),
				Status = value.Status.ToTemplateStatus()
			};

			// Invalid or relative preview URLs are skipped, and PreviewUrl keeps its default.
			if (Uri.TryCreate(value.PreviewUrl, UriKind.Absolute, out previewUrl)) {
				result.PreviewUrl = previewUrl;
			}

			if (value.Template != null) {
				result.Body = value.Template.Body;
				result.Css = value.Template.Css;
				result.Layout = value.Template.Layout;
			}

			return result;
		}

		/// <summary>
		/// When a sequence is given it takes precedence, and the schedule is ignored. The
		/// sequence's day number becomes seconds through DayInSequenceToLegacy. A schedule instead
		/// supplies its scheduled and completed times as seconds since the epoch, plus its status.
		/// With neither, the email carries only template fields and no campaign link.
		/// </summary>
		public static Email ToLegacyEmail(this Torbero.Domain.Models.Email.EmailTemplate value, Torbero.Domain.Models.Email.Sequence sequence = null, Torbero.Domain.Models.Email.Schedule schedule = null) {
			if (value == null) {
				return null;
			}

			var result = new Email {
				Categories = value.Categories.ToLegacyTemplateCategoryList(),
				Id = value.EmailGuid,
				Template = value.ToLegacyEmailTemplate(),
				TemplateInlined = value.Inlined,
				Subject = value.Subject,
				OwnerId = value.OwnerId,
				PreviewUrl = (value.PreviewUrl == null) ? string.Empty : value.PreviewUrl.AbsoluteUri,
				Scope = value.Scope.ToLegacyEmailScope()
			};

			if (sequence != null) {
				result.CampaignId = sequence.CampaignGuid;
				result.CampaignType = CampaignType.Sequenced;
				result.DateSequenced = sequence.DayInSequence.DayInSequenceToLegacy();
				result.Status = result.DateSequenced.HasValue ? EmailStatus.Scheduled : EmailStatus.Unknown;
				return result;
			}

			if (schedule != null) {
				// DateSent is set only once the schedule has a completion time; until then it
				// keeps its default.
				if (schedule.DateComplete.HasValue) {
					result.DateSent = schedule.DateComplete.Value.DateTime.ToSecondsSinceEpoch();
				}

				result.CampaignType = CampaignType.Scheduled;
				result.CampaignId = schedule.CampaignGuid;
				result.DateScheduled = schedule.DateScheduled.DateTime.ToSecondsSinceEpoch();
				result.Status = schedule.Status.ToLegacyEmailStatus();
				return result;
			}

			return result;
		}

		/// <summary>
		/// Legacy sequence offsets are in seconds: day 3 becomes 3 * 86400 = 259200.
		/// </summary>
		public static long DayInSequenceToLegacy(this int day) {
			return day * 86400;
		}

		/// <summary>
		/// Does the reverse of DayInSequenceToLegacy by integer division, so 90000 seconds gives
		/// day 1 and any part of a day is dropped. A null offset becomes int.MaxValue, which is
		/// larger than any real day number. Convert.ToInt32 throws OverflowException when the
		/// quotient does not fit an int.
		/// </summary>
		public static int LegacyToDayInSequence(this long? legacy) {
			if (legacy == null) {
				return int.MaxValue;
			}

			return Convert.ToInt32(legacy.Value / 86400L);
		}

		/// <summary>
		/// Copies only the id, body, CSS and layout, and the Id reuses the EmailGuid.
		/// </summary>
		public static EmailTemplate ToLegacyEmailTemplate(this Torbero.Domain.Models.Email.EmailTemplate value) {
			if (value == null) {
				return null;
			}

			return new EmailTemplate {
				Id = value.EmailGuid,
				Body = value.Body,
				Css = value.Css,
				Layout = value.Layout
			};
		}

		/// <summary>
		/// Drops blank names and exact, case-sensitive duplicates; a null input gives an empty
		/// array.
		/// </summary>
		public static IEnumerable<string> ToCategoryList(this IEnumerable<Campaign.Category> values) {
			if (values == null) {
				return new string[0];
			}

			return values.Where(v => !string.IsNullOrWhiteSpace(v.Name))
				.Select(v => v.Name)
				.Distinct()
				.ToList();
		}

		/// <summary>
		/// Distinct runs on the raw strings before trimming, so " Sales" and "Sales" both produce a
		/// category named Sales. Blank entries are dropped by ToLegacyCampaignCategory.
		/// </summary>
		public static IList<Campaign.Category> ToLegacyCampaignCategoryList(this IEnumerable<string> values) {
			if (values == null) {
				return new Campaign.Category[0];
			}

			var result = new List<Campaign.Category>();
			foreach (var value in values.ToListEmptyForNull().Distinct()) {
				var category = value.ToLegacyCampaignCategory();
				if (category != null) {
					result.Add(category);
				}
			}

			return result;
		}

		/// <summary>
		/// Id and Name both hold the trimmed text, so a category's name is also its identifier.
		/// </summary>
		public static Campaign.Category ToLegacyCampaignCategory(this string value) {
			if (string.IsNullOrWhiteSpace(value)) {
				return null;
			}

			value = value.Trim();

			return new Campaign.Category {
				Id = value,
				Name = value
			};
		}

		/// <summary>
		/// Follows the same rules as ToLegacyCampaignCategoryList but produces email categories.
		/// </summary>
		public static IList<Email.Category> ToLegacyTemplateCategoryList(this IEnumerable<string> values) {
			if (values == null) {
				return new Email.Category[0];
			}

			var result = new List<Email.Category>();
			foreach (var value in values.ToListEmptyForNull().Distinct()) {
				var category = value.ToLegacyTemplateCategory();
				if (category != null) {
					result.Add(category);
				}
			}

			return result;
		}

		public static Email.Category ToLegacyTemplateCategory(this string value) {
			if (string.IsNullOrWhiteSpace(value)) {
				return null;
			}

			value = value.Trim();

			return new Email.Category {
				Id = value,
				Name = value
			};
		}

		/// <summary>
		/// Total comes from TotalRows, not from the page size. Owner is filled by matching each
		/// email's OwnerId to an account Id. When several accounts share an Id, the last one in the
		/// list wins. Emails with no matching account keep whatever Owner the conversion gave them.
		/// </summary>
		public static EmailResult ToLegacyEmailResult(this TemplateSearchResult value, IEnumerable<AccountId> accounts = null) {
			if (value == null) {
				return null;
			}

			var result = new EmailResult {
				Data = value.Page.ToLegacyEmails(),
				Total = value.TotalRows
			};

			var accountIds = accounts.ToListEmptyForNull();
			if (accountIds.IsNullOrEmpty()) {
				return result;
			}

			foreach (var account in accountIds) {
				// result.Data is a built list from ToLegacyEmails, so setting Owner here changes
				// the emails that are returned.
				foreach (var email in result.Data) {
					if (email.OwnerId == account.Id) {
						email.Owner = account.Alias;
					}
				}
			}

			return result;
		}
	}
}
