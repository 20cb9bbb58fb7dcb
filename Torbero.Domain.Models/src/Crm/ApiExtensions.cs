/*
 * Extension helpers for CRM activities and campaigns. They roll annual activities forward to their
 * next occurrence and attach contacts to activities whose Subject holds the contact's Id. They
 * also order campaigns by whether a recent email was sent, build birthday activities, and turn
 * string lists into categories or search terms.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Torbero.Domain.Models.Crm;
using Torbero.Utility;

namespace Torbero.Domain.Models.Crm
{
	public static class ApiExtensions
	{
		public static Activity SetAnniversaryDate(this Activity activity, DateTimeOffset? relativeTo = null)
		{
			// Non-annual activities keep their own date; annual ones are pushed forward whole
			// years until the date is not before the reference date. For example, a date three
			// years and one month in the past becomes one eleven months ahead.
			var nextDate = activity.Dated;
			if(activity.Anniversary != AnniversaryType.Annual)
			{
				// if its not annual use the same date
				activity.AnniversaryDate = activity.Dated;
				return activity;
			}

			var now = relativeTo ?? DateTime.UtcNow;
			// Only calendar dates are compared, so an anniversary falling on the reference date
			// itself stays on that day.
			while (nextDate.Date < now.Date)
				nextDate = nextDate.AddYears(1);

			activity.AnniversaryDate = nextDate;
			return activity;
		}

		public static Activity Merge(this Activity activity, IEnumerable<Contact> contacts)
		{
			// Pairs with ConvertToCelebratesBirthdayActivity, which stores the contact Id string
			// as Subject; when nothing matches, any existing Contact is left unchanged.
			var contact = contacts.FirstOrDefault(x => x.Id.ToString() == activity.Subject);
			if (contact == null)
				return activity;
			activity.Contact = contact;
			return activity;
		}

		public static IEnumerable<Activity> Merge(this IEnumerable<Activity> activities, IEnumerable<Contact> contacts)
		{
			var cs = contacts.ToListEmptyForNull();
			var acts = activities.ToListEmptyForNull();
			foreach(var a in acts)
				a.Merge(cs);
			// The list is returned because the activities in it are the ones each Merge call has
			// just mutated.
			return acts;
		}

		public static IEnumerable<Campaign> OrderBySentEmail(this IEnumerable<Campaign> campaigns)
		{
			// Under the descending order, campaigns with a sent date come first, then ones
			// without, with null campaigns at the end.
			return campaigns
				.OrderByDescending(x => x , new CampaignEmailsComparer())
				.ToList();
		}

		private class CampaignEmailsComparer : IComparer<Campaign>
		{
			public int Compare(Campaign c1, Campaign c2)
			{
				if (c1 == null && c2 == null) return 0;
				if (c1 == null) return -1;
				if (c2 == null) return 1;

				if (c1.RecentlySentEmail?.DateSent == null && c2.RecentlySentEmail?.DateSent == null)
					return 0;

				if (c1.RecentlySentEmail?.DateSent != null && c2.RecentlySentEmail?.DateSent == null)
					return 1;

				if (c1.RecentlySentEmail?.DateSent == null && c2.RecentlySentEmail?.DateSent != null)
					return -1;

				if (c1.RecentlySentEmail == null) return -1;
				if (c2.RecentlySentEmail == null) return 1;

				var l = c1.RecentlySentEmail.DateSent;
				var r = c2.RecentlySentEmail.DateSent;

				var diff = l - r;
				return Convert.ToInt32(diff);
			}
		}

		/// <summary>
		/// Creates a personal anniversary for a contact on their birthday!
		/// </summary>
		public static Activity ConvertToCelebratesBirthdayActivity(this Contact from)
		{
			if (!from.DateOfBirth.HasValue)
				throw new ArgumentException("DateOfBirth cannot be null");

			return new Activity
			{
				Subject = from.Id.ToString(),
				Verb = "Celebrates",
				Object = "Birthday",
				Dated = from.DateOfBirth.Value,
				IsAbsolute = true,
				Anniversary = AnniversaryType.Annual,
				Type = ActivityType.System
			};
		}

		public static IList<Campaign.Category> ConvertToCampaignCategories(this IEnumerable<string> from)
		{
			var to = new List<Campaign.Category>();

			var values = from?.ToList();
			if (values == null)
				return to;

			if (!values.Any())
				return to;

			// Each string serves as both Id and Name of its category.
			to.AddRange(values.Select(t => new Campaign.Category() { Id = t, Name = t }));
			return to;
		}

		public static IList<List.SearchTerm> ConvertToSearchTerms(this IEnumerable<string> from)
		{
			var to = new List<List.SearchTerm>();

			var values = from?.ToList();
			if (values == null)
				return to;

			if (!values.Any())
				return to;

			// Ids are the zero-based positions of the strings in the input.
			to.AddRange(values.Select((t, i) => new List.SearchTerm() { Id = i, Term = t }));
			return to;
		}
	}
}
