/*
 * Extension helpers over CRM contacts, emails, lists, labels, ownership and sharing models. The
 * email helpers build on one another: ToPrimaryEmailAddress and ToDefaultEmailAddress trim what
 * ToPrimaryEmail and ToDefaultEmail pick, and ToDefaultEmail falls back from the primary email to
 * the first listed one. The ownership checks on collections, contacts, shared resources and lists
 * all go through the single-item IsOwner, and SetOwner uses IsValid from the Contracts extensions
 * as its gate. Other helpers copy contacts into recipient, consumer-user and tracker-client
 * shapes, or copy resources with nullable Guid ids into ones with non-null ids.
 */
namespace Torbero.Domain.Models.Crm
{
    using System.Collections.Generic;
    using System.Linq;
    using Torbero.Domain.Models.Authorization;
    using Torbero.Domain.Models.Consumer;
    using Torbero.Domain.Models.Contracts;
    using Torbero.Domain.Models.Roster;
    using Torbero.Utility;

    public static class Extensions
    {
        /// <summary>
        /// Used when GetMailinatorAlias is given a null or empty domain, and also as that
        /// parameter's default value.
        /// </summary>
        private const string DefaultMailinatorDomain = "mailinator.com";
        /// <summary>
        /// Returns the trimmed primary address, or an empty string when the contact is null, has no
        /// primary email or its address is blank.
        /// </summary>
        public static string ToPrimaryEmailAddress(this Contact value)
        {
            var email = value.ToPrimaryEmail();
            if (string.IsNullOrWhiteSpace(email?.EmailAddress))
            {
                return string.Empty;
            }

            return email.EmailAddress.Trim();
        }

        /// <summary>
        /// Like ToPrimaryEmailAddress but goes through ToDefaultEmail, so a contact without a
        /// primary email yields the first entry of Emails, trimmed.
        /// </summary>
        public static string ToDefaultEmailAddress(this Contact value)
        {
            var email = value.ToDefaultEmail();
            if (string.IsNullOrWhiteSpace(email?.EmailAddress))
            {
                return string.Empty;
            }

            return email.EmailAddress.Trim();
        }

        /// <summary>
        /// Prefers PrimaryEmail; otherwise materializes Emails and returns its first element. A
        /// null contact, or a null or empty Emails, gives null.
        /// </summary>
        public static Contact.Email ToDefaultEmail(this Contact value)
        {
            var primaryEmail = value.ToPrimaryEmail();
            if (primaryEmail != null)
            {
                return primaryEmail;
            }

            if (value?.Emails is null)
            {
                return null;
            }

            var emails = value.Emails.ToList();
            if (!emails.Any())
            {
                return null;
            }

            return emails.FirstOrDefault();
        }

        public static Contact.Email ToPrimaryEmail(this Contact value)
        {
            if (value == null)
            {
                return null;
            }

            if (value.PrimaryEmail != null)
            {
                return value.PrimaryEmail;
            }

            return null;
        }

        /// <summary>
        /// Only Pending and Scheduled count as updatable; value must not be null because Status is
        /// read directly.
        /// </summary>
        public static bool HasUpdatableStatus(this Email value)
        {
            return value.Status == EmailStatus.Pending || value.Status == EmailStatus.Scheduled;
        }

        public static bool HasLabels(this Contact value)
        {
            if (value?.Labels == null)
            {
                return false;
            }

            return value.Labels.Any();
        }

        public static bool HasPhones(this Contact value)
        {
            if (value?.PhoneNumbers == null)
            {
                return false;
            }

            return value.PhoneNumbers.Any();
        }

        /// <summary>
        /// Each string becomes a category whose Id and Name are both that string; duplicates are
        /// kept, and null or empty input gives an empty list, never null.
        /// </summary>
        public static IEnumerable<Email.Category> ConvertToEmailCategories(this IEnumerable<string> from)
        {
            var list = new List<Email.Category>();
            if (from == null)
            {
                return list;
            }

            var others = from.ToList();
            if (!others.Any())
            {
                return list;
            }

            list.AddRange(others.Select(f => new Email.Category { Id = f, Name = f }));
            return list;
        }

        /// <summary>
        /// Filters lazily, so the test runs when the result is enumerated; null input gives an
        /// empty array rather than null.
        /// </summary>
        public static IEnumerable<Contact> ToActive(this IEnumerable<Contact> values)
        {
            if (values == null)
            {
                return new Contact[0];
            }

            return values.Where(s => s.Status == ContactStatus.Active);
        }

        /// <summary>
        /// Returns the same instance when it is active and null otherwise, so the result can be
        /// null-checked in one step.
        /// </summary>
        public static Contact ToActive(this Contact value)
        {
            if (value == null)
            {
                return null;
            }

            if (value.Status != ContactStatus.Active)
            {
                return null;
            }

            return value;
        }

        /// <summary>
        /// value must not be null: ToSummary tolerates null, but the Id, Owner and OwnerId reads
        /// here do not. ContactId is the string form of Id.
        /// </summary>
        public static EmailRecipient ToRecipient(this Contact value)
        {
            return new EmailRecipient
            {
                Contact = value.ToSummary(),
                ContactId = value.Id.ToString(),
                Owner = value.Owner,
                OwnerId = value.OwnerId,
            };
        }

        public static EmailRecipient.ContactSummary ToSummary(this Contact value)
        {
            if (value == null)
            {
                return null;
            }

            return new EmailRecipient.ContactSummary
            {
                Owner = value.Owner,
                OwnerId = value.OwnerId,
                FirstName = value.FirstName,
                LastName = value.LastName,
                PrimaryEmail = value.ToEmail()
            };
        }

        /// <summary>
        /// Copies only the primary email. A missing primary gives an empty address and Unknown type
        /// rather than null, and IsPrimarySms is always false here.
        /// </summary>
        public static EmailRecipient.Email ToEmail(this Contact value)
        {
            if (value == null)
            {
                return null;
            }

            return new EmailRecipient.Email
            {
                EmailAddress = value.PrimaryEmail == null ? string.Empty : value.PrimaryEmail.EmailAddress,
                IsPrimarySms = false,
                Type = value.PrimaryEmail?.Type ?? EmailType.Unknown
            };
        }

        /// <summary>
        /// Flattens every list's search terms into one sequence, sorted with the default string
        /// comparer and then de-duplicated, e.g. lists with terms [b, a] and [a, c] give a, b, c.
        /// Each list's SearchTerms must be non-null.
        /// </summary>
        public static IEnumerable<string> ToTerms(this IEnumerable<List> value)
        {
            if (value == null)
            {
                return new string[0];
            }

            var values = value.ToList();
            var terms = new List<string>();
            foreach (var list in values)
            {
                terms.AddRange(list.SearchTerms.Select(t => t.Term));
            }

            return terms.OrderBy(s => s).Distinct();
        }

        public static bool HasOptionalData(this Contact value)
        {
            if (value?.OptionalData == null)
            {
                return false;
            }

            return value.OptionalData.Any();
        }

        /// <summary>
        /// Copies the alias and account id onto value and returns the same instance. Throws when
        /// either argument is null or when the alias fails IsValid (id below 1, blank alias or
        /// Unknown type).
        /// </summary>
        public static IOwned SetOwner(this IOwned value, IAccountAlias accountAlias)
        {
            if (value == null)
            {
                throw new System.ArgumentNullException(nameof(value));
            }

            if (accountAlias == null)
            {
                throw new System.ArgumentNullException(nameof(accountAlias));
            }

            if (!accountAlias.IsValid())
            {
                throw new System.ArgumentException("Invalid owner", nameof(accountAlias));
            }

            value.Owner = accountAlias.Alias;
            value.OwnerId = accountAlias.AccountId;
            return value;
        }

        /// <summary>
        /// Adds a user label for each name not already on an existing label, adding each name at
        /// most once; e.g. existing [B] with names [A, B, A] contributes only a new User label A.
        /// The labels combined by AddRangeTo are then sorted by name and rebuilt as new objects.
        /// Null inputs act as empty.
        /// </summary>
        public static IEnumerable<Contact.Label> AddUserLabels(this IEnumerable<Contact.Label> value, IEnumerable<string> userLabelNames)
        {
            var valueList = value.ToListEmptyForNull();

            var userList = userLabelNames.ToListEmptyForNull()
                .Where(name => !valueList.Select(v => v.Name).Contains(name))
                .Distinct()
                .ToList()
                .Select(a => new Contact.Label { Name = a, Type = LabelType.User })
                .ToList();

            // Counter captured by the Select below; the final ToList enumerates once, so the ids
            // run 0, 1, 2 and so on in name order.
            int id = 0;

            return valueList.AddRangeTo(userList, false)
                .OrderBy(a => a.Name)
                .Select(a => new Contact.Label
                {
                    Id = id++, // reassign for tagging so ids are positionally determined
                    Name = a.Name,
                    Type = a.Type
                })
                .ToList();
        }

        /// <summary>
        /// Drops every label whose name appears in userLabelNames, whatever the label's type, and
        /// ignores names that match no label. Distinct then uses Contact.Label's own equality, and
        /// null inputs act as empty.
        /// </summary>
        public static IEnumerable<Contact.Label> RemoveUserLabels(this IEnumerable<Contact.Label> value, IEnumerable<string> userLabelNames)
        {
            var valueList = value.ToListEmptyForNull();

            IList<string> names = userLabelNames.ToListEmptyForNull();

            var removeNames = names
                .Where(name => valueList.Select(v => v.Name).Contains(name))
                .Distinct()
                .ToList();

            return valueList
                .Where((label) => !removeNames.Select(v => v).Contains(label.Name))
                .Distinct()
                .ToList();
        }

        /// <summary>
        /// Any scope other than Owner counts as shared; null counts as not shared.
        /// </summary>
        public static bool IsShared<K, PK>(this ISharedResource<K, PK> value)
        {
            if (value == null)
            {
                return false;
            }

            return value.Scope != SharingScope.Owner;
        }

        /// <summary>
        /// Builds a new SharedResource carrying the same Id, owners, parent owners, type name and
        /// scope; null input gives null.
        /// </summary>
        public static ISharedResource<System.Guid, int> ToSharedResource(this ISharedResource<System.Guid, int> value)
        {
            if (value == null)
            {
                return null;
            }

            return new SharedResource<System.Guid, int>
            {
                Id = value.Id,
                Owners = value.Owners,
                ParentOwners = value.ParentOwners,
                ResourceTypeName = value.ResourceTypeName,
                Scope = value.Scope
            };
        }

        /// <summary>
        /// Lazily maps each item through the single-item overload, so null items come out as null.
        /// </summary>
        public static IEnumerable<ISharedResource<System.Guid, int>> ToNonNullableIdSharedResource(this IEnumerable<ISharedResource<System.Guid?, int>> values)
        {
            return values.Select((v) => v.ToNonNullableIdSharedResource());
        }

        /// <summary>
        /// A null Id becomes Guid.Empty, so after conversion a missing id cannot be told apart from
        /// an empty one.
        /// </summary>
        public static ISharedResource<System.Guid, int> ToNonNullableIdSharedResource(this ISharedResource<System.Guid?, int> value)
        {
            if (value == null)
            {
                return null;
            }

            return new SharedResource<System.Guid, int>
            {
                Id = value.Id ?? System.Guid.Empty,
                Owners = value.Owners,
                ParentOwners = value.ParentOwners,
                ResourceTypeName = value.ResourceTypeName,
                Scope = value.Scope
            };
        }

        public static IEnumerable<IResource<System.Guid, int>> ToNonNullableIdResource(this IEnumerable<IResource<System.Guid?, int>> values)
        {
            return values.Select((v) => v.ToNonNullableIdResource());
        }

        /// <summary>
        /// Same conversion as the shared-resource version, but yields a plain Resource, which has
        /// no Scope to copy.
        /// </summary>
        public static IResource<System.Guid, int> ToNonNullableIdResource(this IResource<System.Guid?, int> value)
        {
            if (value == null)
            {
                return null;
            }

            return new Models.Authorization.Resource<System.Guid, int>
            {
                Id = value.Id ?? System.Guid.Empty,
                Owners = value.Owners,
                ParentOwners = value.ParentOwners,
                ResourceTypeName = value.ResourceTypeName
            };
        }

        /// <summary>
        /// Delegates to the Torbero.Utility helper; unlike ToInitials below, it takes a single name
        /// string.
        /// </summary>
        public static string ExtractInitialsFromName(this string name)
        {
            return Torbero.Utility.SystemExtensions.ToInitials(name);
        }

        /// <summary>
        /// Takes the first letter of the first and last names, upper-cased with the invariant
        /// culture. The email's first letter is used only when both names are blank. E.g. (" ann ",
        /// "lee") gives "AL", ("", "", "zed@x") gives "Z", and all blank gives an empty string.
        /// </summary>
        public static string ToInitials(this string firstName, string lastName = "", string email = "")
        {
            var builder = new System.Text.StringBuilder();
            if (!string.IsNullOrWhiteSpace(firstName))
            {
                builder.Append(firstName.Trim().ToUpperInvariant().First());
            }

            if (!string.IsNullOrWhiteSpace(lastName))
            {
                builder.Append(lastName.Trim().ToUpperInvariant().First());
            }

            if (builder.Length > 0)
            {
                return builder.ToString();
            }

            if (!string.IsNullOrWhiteSpace(email))
            {
                builder.Append(email.Trim().ToUpperInvariant().First());
            }

            return builder.ToString();
        }

        /// <summary>
        /// Picks one index letter, preferring the last name, then the first name, then the email,
        /// and returns a space when all are blank; e.g. ("Ann", "lee") gives 'L'.
        /// </summary>
        public static char ToIndex(this string firstName, string lastName = "", string email = "")
        {
            if (!string.IsNullOrWhiteSpace(lastName))
            {
                return lastName.Trim().ToUpperInvariant().First();
            }

            if (!string.IsNullOrWhiteSpace(firstName))
            {
                return firstName.Trim().ToUpperInvariant().First();
            }

            if (!string.IsNullOrWhiteSpace(email))
            {
                return email.Trim().ToUpperInvariant().First();
            }

            return ' ';
        }

        public static string GetMailinatorAlias(this string value, string domain = DefaultMailinatorDomain)
        {
            return $"{value?.Replace("@", "-at-")}@{(string.IsNullOrEmpty(domain) ? DefaultMailinatorDomain : domain)}";
        }

        public static bool HasPreferenceEntries(this Preferences value)
        {
            if (value?.Entries == null)
            {
                return false;
            }

            return value.Entries.Any();
        }

        /// <summary>
        /// Preferences itself may be null here; the Preferences overload returns false in that
        /// case.
        /// </summary>
        public static bool HasPreferenceEntries(this SenderProfile value)
        {
            if (value == null)
            {
                return false;
            }

            return value.Preferences.HasPreferenceEntries();
        }

        public static bool HasPrimaryEmail(this Contact value)
        {
            if (string.IsNullOrWhiteSpace(value?.PrimaryEmail?.EmailAddress))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// A null contact gives null, but a contact without a non-blank primary email throws. Only
        /// the first address and the first phone are copied, and OwnerId becomes RosterAccountId.
        /// </summary>
        public static ConsumerUser ToConsumerUser(this Contact value)
        {
            if (value == null)
            {
                return null;
            }

            if (!value.HasPrimaryEmail()) // we do validate as this can't be null for a user
            {
                throw new System.ArgumentException("missing primary email");
            }

            var user = new ConsumerUser
            {
                UserName = value.PrimaryEmail.EmailAddress,
                Profile = new ConsumerProfile()
            };

            if (value.HasAddress())
            {
                var address = value.Addresses.First();

                user.Profile.Address = address.Street1;
                user.Profile.City = address.City;
                user.Profile.State = address.State;
                user.Profile.PostalCode = address.Zip;
            }

            if (value.HasPhoneNumber())
            {
                var phone = value.PhoneNumbers.First();

                user.Profile.Phone = phone.Number;
                user.Profile.PhoneIsSms = phone.IsPrimarySms;
            }

            user.Profile.FirstName = value.FirstName;
            user.Profile.LastName = value.LastName;
            user.Profile.RosterAccountId = value.OwnerId;

            return user;
        }

        public static bool HasAddress(this Contact value)
        {
            if (value?.Addresses == null)
            {
                return false;
            }

            return value.Addresses.Any();
        }

        public static bool HasPhoneNumber(this Contact value)
        {
            if (value?.PhoneNumbers == null)
            {
                return false;
            }

            return value.PhoneNumbers.Any();
        }

        /// <summary>
        /// Builds the client from the contact alone. The broker notification settings are copied
        /// only when user is given, and in that case user.Profile.Settings must be non-null.
        /// </summary>
        public static PropertyTrackerClient ToPropertyTrackerClient(this Contact value, ConsumerUser user = null)
        {
            if (value == null)
            {
                return null;
            }

            var client = new PropertyTrackerClient
            {
                EmailAddress = value.HasPrimaryEmail() ? value.PrimaryEmail.EmailAddress : string.Empty,
                ImageUrl = value.ImageUrl,
                Initials = value.Initials,
                LastName = value.LastName,
                FirstName = value.FirstName,
                ContactGuid = value.Id
            };

            if (user != null)
            {
                client.CopyBrokerPTNotifications = user.Profile.Settings.CopyBrokerPTNotifications;
                client.EmailBrokerSavedSearchActivities = user.Profile.Settings.EmailBrokerSavedSearchActivities;
                client.EmailBrokerFavoritesActivities = user.Profile.Settings.EmailBrokerFavoritesActivities;
            }

            return client;
        }

        /// <summary>
        /// Returns instances in the order of orderedIds by means of a join. Ids with no matching
        /// instance are dropped, and so are instances whose id is not listed. An id repeated in
        /// orderedIds yields its instance again.
        /// </summary>
        public static IEnumerable<T> OrderUsing<T>(this IEnumerable<T> instances, IEnumerable<System.Guid> orderedIds)
            where T : IIdentifiable
        {
            return from result in orderedIds
                   join product in instances on result equals product.Id
                   select product;
        }

        /// <summary>
        /// Copies Owner and OwnerId as they are, including a null OwnerId, with no validity check,
        /// unlike the IAccountAlias overload.
        /// </summary>
        public static IOwned SetOwner(this IOwned value, IOwned fromValue)
        {
            if (value == null)
            {
                throw new System.ArgumentNullException(nameof(value));
            }

            if (fromValue == null)
            {
                throw new System.ArgumentNullException(nameof(fromValue));
            }

            value.Owner = fromValue.Owner;
            value.OwnerId = fromValue.OwnerId;
            return value;
        }

        /// <summary>
        /// A null email, a null template or a blank body all count as invalid.
        /// </summary>
        public static bool IsValid(this Email value)
        {
            // requires template
            if (string.IsNullOrWhiteSpace(value?.Template?.Body))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Compares OwnerId with the caller's Id. A missing OwnerId throws when no logger is
        /// passed; with a logger, it logs a warning and returns false instead. A null value or
        /// authorizable returns false without logging.
        /// </summary>
        public static bool IsOwner(this IOwned value, IAuthorizable authorizable, Torbero.Diagnostics.Logging.ILogger logger = null)
        {
            if (value == null)
            {
                return false;
            }

            if (authorizable == null)
            {
                return false;
            }

            if (value.OwnerId.HasValue == false)
            {
                var error = $"Missing OwnerId\n{value}";
                if (logger == null)
                {
                    throw new System.ArgumentException(error, nameof(value));
                }
                else
                {
                    logger.Warn(error);
                }

                return false;
            }

            return value.OwnerId.Value == authorizable.Id;
        }

        /// <summary>
        /// True only when every item is owned by the caller, and an empty sequence gives true. Each
        /// item is checked without a logger, so an item lacking OwnerId throws and a null item
        /// makes the result false.
        /// </summary>
        public static bool IsOwner(this IEnumerable<IOwned> value, IAuthorizable authorizable)
        {
            if (value == null)
            {
                return false;
            }

            if (authorizable == null)
            {
                return false;
            }

            return !value.Where(v => !v.IsOwner(authorizable)).Any();
        }

        /// <summary>
        /// A contact is authorized only through ownership, so a contact lacking OwnerId throws, as
        /// in IsOwner.
        /// </summary>
        public static bool IsAuthorized(this Contact value, IAuthorizable authorizable)
        {
            if (value == null)
            {
                return false;
            }

            return value.IsOwner(authorizable);
        }

        /// <summary>
        /// An empty sequence gives true and a null one gives false.
        /// </summary>
        public static bool AllShared<K, PK>(this IEnumerable<ISharedResource<K, PK>> values)
        {
            if (values == null)
            {
                return false;
            }

            return !values.Where(v => !v.IsShared()).Any();
        }

        /// <summary>
        /// An owner always passes. Otherwise the optional evaluator decides, and without one the
        /// answer is false. The ownership check runs with no logger, so a resource lacking OwnerId
        /// throws before the evaluator is reached.
        /// </summary>
        public static bool IsAuthorizedToWrite<K, PK>(this ISharedResource<K, PK> value, IAuthorizable authorizable, Torbero.Domain.Models.Contracts.IToBoolean<IAuthorizable> canManageEvaluator = null)
        {
            if (authorizable == null)
            {
                return false;
            }

            if (value == null)
            {
                return false;
            }

            if (value.IsOwner(authorizable))
            {
                return true;
            }

            if (canManageEvaluator == null)
            {
                return false;
            }

            return canManageEvaluator.Evaluate(authorizable);
        }

        /// <summary>
        /// Owners can read any list, and others can read only lists with Global scope; a null
        /// authorizable falls through to the scope check.
        /// </summary>
        public static bool IsAuthorizedToRead(this List value, IAuthorizable authorizable)
        {
            if (value == null)
            {
                return false;
            }

            if (value.IsOwner(authorizable))
            {
                return true;
            }

            return value.Scope == ListScope.Global;
        }

        /// <summary>
        /// Writing requires ownership, whatever the list's scope.
        /// </summary>
        public static bool IsAuthorizedToWrite(this List value, IAuthorizable authorizable)
        {
            if (value == null)
            {
                return false;
            }

            return value.IsOwner(authorizable);
        }
    }
}
