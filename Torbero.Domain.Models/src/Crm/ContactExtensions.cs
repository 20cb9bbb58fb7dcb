/*
 * Derives display values from contacts and other nameable items: full names, initials, a single
 * index letter and a trimmed primary email. It also filters contacts whose email counts as
 * deliverable against a configured score. It prefixes search terms with a field name or colon
 * unless they already contain one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Torbero.Domain.Models.Crm;
using Torbero.Configuration;

namespace Torbero.Domain.Models.Crm
{
	public static class ContactExtensions
	{
		public static ContactName ToContactName(this Contact value)
		{
			if (value == null)
				return null;

			return new ContactName
			{
				PropertyTrackerAssignedToOwner = value.PropertyTrackerStatus == PropertyTrackerStatus.AssignedToOwner,
				Email = value.ToEmailAddress(),
				Id = value.Id.ToString(),
				FirstName = value.FirstName,
				LastName = value.LastName
			};
		}

		/// <summary>
		/// Takes the uppercased first letters of the trimmed first and last names, so "ann lee"
		/// gives "AL". With neither name present it uses the email's first letter, and returns
		/// empty if there is no email either.
		/// </summary>
		public static string ToInitials(this INameable value)
		{
			var builder = new StringBuilder();
			if (!string.IsNullOrWhiteSpace(value.FirstName))
				builder.Append(value.FirstName.Trim().Substring(0, 1).ToUpperInvariant());

			if (!string.IsNullOrWhiteSpace(value.LastName))
				builder.Append(value.LastName.Trim().Substring(0, 1).ToUpperInvariant());

			if (builder.Length > 0)
				return builder.ToString();

			if (string.IsNullOrWhiteSpace(value.Email))
				return String.Empty;

			return value.Email.Trim().Substring(0, 1).ToUpperInvariant();
		}

		/// <summary>
		/// Last name takes priority here, then first name, then email, and a space is returned when
		/// all are blank.
		/// </summary>
		public static char ToIndex(this INameable value)
		{
			if (!string.IsNullOrWhiteSpace(value.LastName))
				return value.LastName.Trim().Substring(0, 1).ToUpperInvariant().ToCharArray().First();

			if (!string.IsNullOrWhiteSpace(value.FirstName))
				return value.FirstName.Trim().Substring(0, 1).ToUpperInvariant().ToCharArray().First();

			if (string.IsNullOrWhiteSpace(value.Email))
				return ' ';

			return value.Email.Substring(0, 1).ToUpperInvariant().ToCharArray().First();
		}

		/// <summary>
		/// Blank or missing primary emails both give null rather than an empty string.
		/// </summary>
		public static string ToEmailAddress(this Contact value)
		{
			if (value.PrimaryEmail == null)
				return null;
			if (string.IsNullOrWhiteSpace(value.PrimaryEmail.EmailAddress))
				return null;
			return value.PrimaryEmail.EmailAddress.Trim();
		}

		public static string ToName(this INameable value)
		{
			var builder = new StringBuilder();
			if (!string.IsNullOrWhiteSpace(value.FirstName))
				builder.Append(value.FirstName.Trim());

			if (!string.IsNullOrWhiteSpace(value.LastName))
			{
				builder.Append(' ');
				builder.Append(value.LastName.Trim());
			}

			// The final Trim removes the leading space added when only a last name exists.
			if (builder.Length > 0)
				return builder.ToString().Trim();

			if (string.IsNullOrWhiteSpace(value.Email))
				return String.Empty;

			return value.Email.Trim();
		}

		public static IEnumerable<Crm.Contact> ToHavingDeliverableEmail(this IEnumerable<Crm.Contact> value)
		{
			if (value == null)
				return new Crm.Contact[0];

			var deliverableScore = AppSettingReader.EmailDeliverableScore;
			// The threshold is read once per call, while the Where filter runs lazily when
			// enumerated.
			return value.Where(c => c.HasDeliverableEmail(deliverableScore));
		}

		/// <summary>
		/// A contact with no validation score or a blank primary email is rejected before the
		/// override flag is checked. Otherwise it passes when its score is at or above the
		/// threshold or when ValidationScoreOverride is set.
		/// </summary>
		public static bool HasDeliverableEmail(this Crm.Contact value, double? deliverableScore = null)
		{
			if (value == null)
				return false;
			if (!value.ValidationScore.HasValue)
				return false;

			if (String.IsNullOrWhiteSpace(value.ToPrimaryEmailAddress()))
				return false;

			if (deliverableScore.HasValue == false)
				deliverableScore = AppSettingReader.EmailDeliverableScore;

			if (value.ValidationScore >= deliverableScore)
				return true;

			if (value.ValidationScoreOverride)
				return true;

			return false;
		}
		public static string FormatForExactMatch(this string searchTerm,
			string fieldName="Label")
		{
			// Terms already containing a colon are taken as field-qualified, so "smith" becomes
			// "Label:smith " but "name:smith" only gains the trailing space.
			if (string.IsNullOrEmpty(searchTerm) || searchTerm.Contains(":"))
			{
				return searchTerm + " ";
			}

			return fieldName + ":" + searchTerm + " ";
		}

		public static string FormatForStartsWithMatch(this string searchTerm)
		{
			if (string.IsNullOrEmpty(searchTerm) || searchTerm.Contains(":"))
			{
				return searchTerm;
			}

			// A plain term such as "smith" becomes ":smith".
			return ":" + searchTerm;
		}
	}
}
