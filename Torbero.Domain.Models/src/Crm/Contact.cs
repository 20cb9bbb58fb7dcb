/*
 * Models a CRM contact as an owned resource. It holds names, company, status, scores and free-form
 * optional data, along with lists of emails, addresses, phones, social accounts, labels, notes and
 * activity types. Ownership is a single nullable OwnerId, which Owners exposes as zero or one
 * entries. The INameable email comes from ContactExtensions. Initials derives at most two
 * uppercase letters from the names through a chain of regular expressions. Static arrays supply
 * default user labels, default activity types and system labels, and nested classes define each
 * listed item.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using Torbero.Domain.Models.Authorization;
using Torbero.Domain.Models.Contracts;
using Torbero.Utility;
using Newtonsoft.Json;

namespace Torbero.Domain.Models.Crm
{
    public class Contact : Resource<Guid, int>, IOwned, INameable
    {
        /// <summary>
        /// Holds the same text as the one label in SystemLabels.
        /// </summary>
        public const string PropertyTrackerLabel = "Property Tracker";

        /// <summary>
        /// Records the runtime type's full name, so a subclass records its own name.
        /// </summary>
        public Contact() => ResourceTypeName = GetType().FullName;

        [Obsolete("Use OwnerId")]
        public string Owner { get; set; }
        public int? OwnerId { get; set; }

        public string FirstName { get; set; }
        public string LastName { get; set; }

        /// <summary>
        /// These lists default to null, while PrimaryEmail and OptionalData below start as empty
        /// objects.
        /// </summary>
        public IList<Email> Emails { get; set; }
        public IList<Address> Addresses { get; set; }
        public IList<Phone> PhoneNumbers { get; set; }
        public IList<Social> SocialAccounts { get; set; }
        public IList<ActivityTypes> TypesActivity { get; set; }
        public IList<Label> Labels { get; set; }
        public IList<Note> Notes { get; set; }

        public Email PrimaryEmail { get; set; } = new Email();


        public IDictionary<string, string> OptionalData { get; set; } = new Dictionary<string, string>();

        public string CompanyName { get; set; }

        public int? ConsumerUserId { get; set; }

        public PropertyTrackerStatus PropertyTrackerStatus { get; set; }

        public ContactStatus Status { get; set; }   //// Lead is an inbound; default on data import; Prospect is our outbound

        public float Score { get; set; }
        public double? ValidationScore { get; set; }
        public bool ValidationScoreOverride { get; set; }

        public string Suggestion { get; set; }

        public string CurrentEmail { get; set; }

        public string ImageUrl { get; set; }
        public long Created { get; set; }
        public long? Updated { get; set; }

        /// <summary>
        /// Builds initials from FirstName and LastName joined by a space. A null part counts as
        /// empty, so LastName "Smith" alone gives "S". Examples: "Mary Smith" gives "MS". "Mary Ann
        /// Smith" also gives "MS" because one middle word is skipped. "john smith jr" gives "JS",
        /// and "Madonna" alone gives "M".
        /// </summary>
        public string Initials
        {
            get
            {
                // "?" is returned only when both parts are null or empty. A whitespace-only part
                // goes on to the regex steps.
                if (string.IsNullOrEmpty(FirstName) && string.IsNullOrEmpty(LastName))
                {
                    return "?";
                }

                // The steps run in order. First, punctuation, symbols, control characters and
                // digits are stripped, and any run of separators becomes one space. Next, the text
                // is trimmed and a trailing word Jr, Sr or a Roman numeral up to VIII or IX is
                // dropped, in any case. Finally, the first letter of the first word and of the
                // last word is kept, provided at most one word lies between them. When that last
                // pattern does not match, the cleaned name is left unchanged.
                string result;

                // Remove numbers and punctuations and symbols. And other chars.
                // Ex: Sophia_01 & Olivia$ & Avaâ–¡

                result = Regex.Replace(FirstName + " " + LastName, @"[\p{P}\p{S}\p{C}\p{N}]+", "");

                // Replace Multiple Spaces With Single Spaces
                result = Regex.Replace(result, @"\p{Z}+", " ");

                // Remove generational suffix matches (JR|SR|I{1,3}|I[VX]|VI{0,3}) followed by a word boundary.
                // This ignores case while matching so both lower and uppercase are removed.
                result = Regex.Replace(result.Trim(), @"\s+(?:[JS]R|I{1,3}|I[VX]|VI{0,3})$", "", RegexOptions.IgnoreCase);

                // Replace Whole Name With Initials Only
                result = Regex.Replace(result, @"^(\p{L})[^\s]*(?:\s+(?:\p{L}+\s+(?=\p{L}))?(?:(\p{L})\p{L}*)?)?$", "$1$2").Trim();

                // If Longer Than 2 Characters - Truncate
                if (result.Length > 2)
                {
                    // Reached with a whole name when the initials pattern did not match, as with
                    // four words. "Anna Bea Cole Dunn" is cut to "An" and then uppercased to "AN".
                    result = result.Substring(0, 2);
                }

                // A name made only of digits or symbols, such as "007", reduces to an empty string
                // and returns empty, not "?".
                return result.ToUpperInvariant();
            }
        }

        public DateTime? DateOfBirth { get; set; }

        /// <summary>
        /// Shared by every caller. These arrays cannot grow, but their Label objects and slots can
        /// still be changed.
        /// </summary>
        public static readonly IList<Label> DefaultUserLabels = new Label[]
        {
            new Label { Name = "Buyer", Type = LabelType.User },
            new Label { Name = "Seller", Type = LabelType.User },
            new Label { Name = "Open House", Type = LabelType.User },
        };

        /// <summary>
        /// Value repeats Verb and Object joined by a space.
        /// </summary>
        public static readonly IList<ActivityTypes> DefaultActivityTypes = new ActivityTypes[]
        {
            new ActivityTypes { Verb = "Bought", Object = "House", Value = "Bought House" },
            new ActivityTypes { Verb = "Sold", Object = "House", Value = "Sold House" },
            new ActivityTypes { Verb = "Celebrates", Object = "Birthday", Value = "Celebrates Birthday" }
        };

        public static readonly IEnumerable<Label> SystemLabels = new Label[]
        {
            new Label { Name = "Property Tracker", Type = LabelType.System }
        };

        [Obsolete]
        public DataSource SyncDataSource { get; set; }

        #region Sharing, Ownership, Collaboration

        /// <summary>
        /// Excluded from JSON. OwnerId null gives an empty array, and assignments are ignored.
        /// </summary>
        [JsonIgnore]
        public override IEnumerable<int> Owners
        {
            get => OwnerId == null ? Array.Empty<int>() : new[] { (int)OwnerId };
            set { }
        }

        #endregion

        #region INameable

        /// <summary>
        /// Explicit implementation, reachable only through an INameable reference.
        /// </summary>
        string INameable.Email => ContactExtensions.ToEmailAddress(this);

        #endregion

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();

            sb.AppendLine(base.ToString());

            sb.AppendLine($"{nameof(ConsumerUserId)}: {ConsumerUserId}");
            sb.AppendLine($"{nameof(FirstName)}: {FirstName}");
            sb.AppendLine($"{nameof(LastName)}: {LastName}");
            sb.AppendLine($"{nameof(OwnerId)}: {OwnerId}");
            // PrimaryEmail prints through Email.ToString, which spans several lines.
            sb.AppendLine($"{nameof(PrimaryEmail)}: {PrimaryEmail}");
            sb.AppendLine($"{nameof(ValidationScore)}: {ValidationScore}");
            sb.AppendLine($"{nameof(ValidationScoreOverride)}: {ValidationScoreOverride}");
            sb.AppendLine($"{nameof(Status)}: {Status}");
            // Emails or Labels may be null; a null list prints as empty.
            sb.AppendLine($"{nameof(Emails)}: {Emails.ToCommaSeparatedValues()}");
            sb.AppendLine($"{nameof(Labels)}: {Labels.ToCommaSeparatedValues()}");

            return sb.ToString();
        }


        #region Extensions

        public class ActivityTypes
        {
            public int Id { get; set; }

            public string Verb { get; set; }

            public string Object { get; set; }

            public string Value { get; set; }
        }

        public class Address
        {
            public int Id { get; set; }

            public AddressType Type { get; set; }

            public string Street1 { get; set; }

            public string Street2 { get; set; }

            public string City { get; set; }

            public string State { get; set; }

            public string Zip { get; set; }

            public string Country { get; set; }

            [Obsolete]
            public float Score { get; set; }
        }

        public class Email
        {
            public int Id { get; set; }

            public EmailType Type { get; set; }

            public string EmailAddress { get; set; }

            [Obsolete]
            public float Score { get; set; }

            /// <summary>
            /// Prints the nested type's full name, then each field with " : " as the separator.
            /// </summary>
            public override string ToString()
            {
                StringBuilder sb = new StringBuilder();

                sb.AppendLine(base.ToString());

                sb.AppendLine($@"{nameof(Id)} : {Id}");
                sb.AppendLine($@"{nameof(Type)} : {Type}");
                sb.AppendLine($@"{nameof(EmailAddress)} : {EmailAddress}");

                return sb.ToString();
            }
        }

        public class LabelCount
        {
            public string Name { get; set; }
            public int Count { get; set; }

            /// <summary>
            /// Prints the name but not the count.
            /// </summary>
            public override string ToString()
            {
                StringBuilder sb = new StringBuilder();
                sb.AppendLine(base.ToString());
                sb.AppendLine($"{nameof(Name)}: {Name}");
                return sb.ToString();
            }
        }

        public class Label
        {
            public int Id { get; set; }

            public LabelType Type { get; set; }

            public string Name { get; set; }

            public override string ToString()
            {
                StringBuilder sb = new StringBuilder();

                sb.AppendLine(base.ToString());

                sb.AppendLine($"{nameof(Id)}: {Id}");
                sb.AppendLine($"{nameof(Type)}: {Type}");
                sb.AppendLine($"{nameof(Name)}: {Name}");

                return sb.ToString();
            }
        }

        public class Note
        {
            public int Id { get; set; }

            public long DateCreated { get; set; }

            public string Value { get; set; }
        }

        public class Phone
        {
            public int Id { get; set; }

            public PhoneType Type { get; set; }

            public string Number { get; set; }

            public bool IsPrimarySms { get; set; }

            [Obsolete]
            public float Score { get; set; }
        }

        public class Social
        {
            public int Id { get; set; }

            public SocialType Type { get; set; }
            public string Account { get; set; }
            public bool IsAvatar { get; set; }

            [Obsolete]
            public float Score { get; set; }
        }

        /// <summary>
        /// Only used by the obsolete SyncDataSource property.
        /// </summary>
        public class DataSource
        {
            public DataSourceType Type { get; set; }

            [Obsolete("Not supported", false)]
            public SyncMode SyncMode { get; set; }

            public DateTime? LastSyncTime { get; set; }

            public string SyncId { get; set; }

            public string Subject { get; set; }

            public string SourceUrl { get; set; }
        }

        #endregion
    }
}
