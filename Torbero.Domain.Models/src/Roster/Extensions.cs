/*
 * Extension methods for roster accounts, users, offices, teams, search criteria and listing
 * features. They convert between shapes (tiles, selections, aliases, criteria), run visibility and
 * validation checks, derive email, phone and image values, and strip non-public contact data. Many
 * return null, empty or false for a null receiver, while a few throw instead. The primary-office
 * helpers all route through ToPrimaryOffice, and the email helpers choose between profile
 * addresses and an alias-based address by account type. The feature section drops noise values
 * with Skip, composes a name from group and feature in ToName with the Group*Name and
 * ToDisplayName helpers, then appends a type word in SuffixName.
 */
using Torbero.Domain.Models.Attributes;
using Torbero.Domain.Models.Contracts;
using Torbero.Domain.Models.RealEstate;
using Torbero.Diagnostics.Logging;
using Torbero.Domain.Models.RealEstate.Legacy;
using Torbero.Utility;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Torbero.Domain.Models.Roster
{
    /// <summary>
    /// Holds only static extension methods and keeps no state, so every result depends only on the
    /// arguments passed in.
    /// </summary>
    public static class Extensions
    {
        #region account

        public static Account EmbedVideo(this Account value)
        {
            if (value == null)
                return null;
            if (string.IsNullOrWhiteSpace(value.Video))
                return value;
            // A relative or malformed URL cannot be embedded, so it is cleared rather than kept.
            if (!Uri.TryCreate(value.Video, UriKind.Absolute, out var video))
            {
                value.Video = null;
                return value;
            }
            var edit = new UriBuilder(video);
            // Host and path are lowercased so the literal host and "/watch" comparisons below
            // match regardless of input case. The query is left as it is, so the video id keeps
            // its case.
            edit.Host = edit.Host.ToLowerInvariant();
            edit.Path = edit.Path == null ? string.Empty : edit.Path.ToLowerInvariant();
            video = edit.Uri;
            if (string.Equals(video.Host, "youtube.com") || string.Equals(video.Host, "www.youtube.com"))
            {
                // A YouTube URL that is not a "/watch?v=" link keeps its original Video string
                // unchanged.
                if (string.Equals(edit.Path, "/watch") && edit.Query.StartsWith("?v="))
                {
                    // Turns "/watch" plus the "?v=abc" query into "/embed/abc", then replaces the
                    // query so only the rel parameter remains.
                    edit.Path = video.AbsolutePath.Replace("/watch", "/embed/" + edit.Query.Replace("?v=", string.Empty));
                    edit.Query = "?rel=0";
                    value.Video = edit.Uri.AbsoluteUri;
                }
            }
            else if (string.Equals(video.Host, "vimeo.com") || string.Equals(video.Host, "www.vimeo.com") || string.Equals(video.Host, "player.vimeo.com"))
            {
                // Every accepted Vimeo host is normalized to the player host. If the path already
                // contains "/video/", Video keeps its original string.
                edit.Host = "player.vimeo.com";
                if (!edit.Path.Contains("/video/"))
                {
                    // Each "/" in the path gets "/video/" substituted, so "/123" becomes
                    // "/video/123".
                    edit.Path = edit.Path.Replace("/", "/video/");
                    value.Video = edit.Uri.AbsoluteUri;
                }
            }
            else
                value.Video = null;
            return value;
        }

        /// <summary>
        /// Builds a display tile from a user. The collection properties are assigned by reference,
        /// so the tile and the user share the same list instances.
        /// </summary>
        public static AgentTile ToAgentTile(this User value)
        {
            if (value == null)
                return null;
            return new AgentTile
            {
                Id = value.Id,
                Alias = value.Alias,
                EmailAddresses = value.EmailAddresses,
                FirstName = value.FirstName,
                MiddleName = value.MiddleName,
                LastName = value.LastName,
                HasImage = value.HasImage,
                ImageUrl = value.ImageUrl,
                OfficeMembers = value.OfficeMembers,
                TagLine = value.TagLine,
                Name = value.Name,
                Phones = value.Phones,
                Designations = value.Designations,
                Languages = value.Languages,
                Type = value.Type,
                Video = value.Video
            };
        }

        /// <summary>
        /// Team version of the tile mapping. It has no person-name or office fields, so those stay
        /// at their defaults on the tile.
        /// </summary>
        public static AgentTile ToAgentTile(this Team value)
        {
            if (value == null)
                return null;
            return new AgentTile
            {
                Id = value.Id,
                Alias = value.Alias,
                EmailAddresses = value.EmailAddresses,
                HasImage = value.HasImage,
                ImageUrl = value.ImageUrl,
                TagLine = value.TagLine,
                Name = value.Name,
                Phones = value.Phones,
                Designations = value.Designations,
                Languages = value.Languages,
                Type = value.Type,
                Video = value.Video
            };
        }

		/// <summary>
		/// Produces a new SecurityAccount carrying only the listed properties. Collections such as
		/// Delegations, Owners and Phones are shared with the source, not cloned.
		/// </summary>
		public static SecurityAccount ToSecurityAccount(this SecurityAccount value)
		{
			if (value == null)
				return null;
			return new SecurityAccount
			{
				Id = value.Id,
				Name = value.Name,
				Alias = value.Alias,
				Type = value.Type,
				ResourceTypeName = value.ResourceTypeName,
				AdministrativeTypes = value.AdministrativeTypes,
				AuthorizedTypes = value.AuthorizedTypes,
				Created = value.Created,
				Delegations = value.Delegations,
				EmailAddresses = value.EmailAddresses,
				HasImage = value.HasImage,
				ImageUrl = value.ImageUrl,
				IsActive = value.IsActive,
				IsDeleted = value.IsDeleted,
				Links = value.Links,
				Location = value.Location,
				LocationName = value.LocationName,
				Owners = value.Owners,
				ParentOwners = value.ParentOwners,
				Phones = value.Phones,
				RelianceId = value.RelianceId,
				RosterAdminId = value.RosterAdminId,
				SocialLinks = value.SocialLinks,
				SocialMedia = value.SocialMedia,
				Updated = value.Updated,
				UpdatedUserId = value.UpdatedUserId,
				Video = value.Video
			};
		}

        /// <summary>
        /// Overwrites the alias, creation time and active and deleted flags on an incoming account
        /// with the stored values, so an update cannot change them. A null restoreFrom leaves the
        /// account untouched, while a null value throws.
        /// </summary>
        public static Account RestoreAdminValues(this Account value, Account restoreFrom)
        {
            if (value == null)
                throw new ArgumentNullException(nameof(value));
            if (restoreFrom == null)
                return value;
            value.Alias = restoreFrom.Alias;
            value.Created = restoreFrom.Created;
            value.IsActive = restoreFrom.IsActive;
            value.IsDeleted = restoreFrom.IsDeleted;
            return value;
        }

        /// <summary>
        /// Two null offices compare equal, and one null compares unequal. Otherwise the comparison
        /// defers to the Location overload, so two offices with null locations are also equal.
        /// </summary>
        public static bool AddressEquals(this Office value, Office that)
        {
            if (value == null && that == null)
                return true;
            if (value == null)
                return false;
            if (that == null)
                return false;
            return value.Location.AddressEquals(that.Location);
        }

        /// <summary>
        /// Compares the five address fields with ordinal case-insensitive matching. A null field
        /// and an empty field count as different, because string.Equals treats null and "" as
        /// unequal.
        /// </summary>
        public static bool AddressEquals(this Location value, Location that)
        {
            if (value == null && that == null)
                return true;
            if (value == null)
                return false;
            if (that == null)
                return false;
            if (!string.Equals(value.Address, that.Address, StringComparison.OrdinalIgnoreCase))
                return false;
            if (!string.Equals(value.Address2, that.Address2, StringComparison.OrdinalIgnoreCase))
                return false;
            if (!string.Equals(value.City, that.City, StringComparison.OrdinalIgnoreCase))
                return false;
            if (!string.Equals(value.StateCode, that.StateCode, StringComparison.OrdinalIgnoreCase))
                return false;
            if (!string.Equals(value.Zip, that.Zip, StringComparison.OrdinalIgnoreCase))
                return false;
            return true;
        }

        /// <summary>
        /// Decides whether an account may be shown publicly. Inactive or deleted accounts never
        /// are. After that, the rule depends on the runtime type, checked in the order written.
        /// </summary>
        public static bool IsPublic(this Account account)
        {
            if (account == null)
                return false;
            if (!account.IsActive)
                return false;
            if (account.IsDeleted)
                return false;
            if (account is Company)
                return true;
            // A user account is public only when it holds the broker persona.
            if (account is UserAccount user)
                return user.IsBroker();
            if (account is Office office)
            {
                // Sales offices are public, and department offices are public only when
                // IsAffiliate is false. Any other office type is not public.
                if (office.IsType(OfficeTypeId.Sales))
                    return true;
                if (office.IsType(OfficeTypeId.Department))
                {
                    if (office.IsAffiliate == false)
                        return true;
                }
                return false;

            }
            if (account is Team team)
            {
                // A team with a null or empty member list is hidden. Teams with members, and any
                // account type not matched above, fall through to true.
                if (team.Members.IsNullOrEmpty())
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Same active and not-deleted test as the start of IsPublic, without the per-type rules.
        /// </summary>
        public static bool IsEnabled(this Account account)
        {
            if (account == null)
                return false;
            if (!account.IsActive)
                return false;
            if (account.IsDeleted)
                return false;
            return true;
        }

        /// <summary>
        /// Gives the image file name, e.g. alias "jdoe" becomes "jdoe.png". Returns null when there
        /// is no image flag or no alias.
        /// </summary>
        public static string ToImageFile(this Account value)
        {
            if (value == null)
                return null;
            if (!value.HasImage)
                return null;
            if (string.IsNullOrWhiteSpace(value.Alias))
                return null;
            return value.Alias + ".png";
        }

        /// <summary>
        /// Builds a text value for search indexing: the Name, plus extra " : "-separated parts
        /// depending on the account type, with punctuation then removed. For a user named "J. Doe"
        /// with DBA "Doe Realty" and first and last names Jane and Doe, the result is "J Doe : Doe
        /// Realty : Jane Doe".
        /// </summary>
        public static string ToSearchFieldValue(this Account value)
        {
            if (value == null)
                return string.Empty;
            StringBuilder builder = new StringBuilder(value.Name);
            switch (value.Type)
            {
                case AccountType.User:
                    // The type tag says User, but the extra fields are read only when the object
                    // really is a User. Otherwise only the name is used.
                    if (value is User user)
                    {
                        if (!string.IsNullOrWhiteSpace(user.DoingBusinessAs))
                        {
                            builder.Append(" : ");
                            builder.Append(user.DoingBusinessAs);
                        }
                        var fullName = user.ToFirstNameLastName();
                        if (!string.IsNullOrWhiteSpace(fullName))
                        {
                            builder.Append(" : ");
                            builder.Append(fullName);
                        }
                    }
                    break;
                case AccountType.Office:
                    if (value.Location != null)
                    {
                        builder.Append(" : ");
                        // The city is added only when the text built so far does not already
                        // contain it (case-sensitive). For office "Springfield Main" in
                        // Springfield with zip 12345, the result is "Springfield Main : 12345 : ".
                        // The trailing separator is kept because ":" is not stripped.
                        if (!string.IsNullOrWhiteSpace(value.Location.City) && !builder.ToString().Contains(value.Location.City))
                            builder.Append(value.Location.City + " : ");
                        if (!string.IsNullOrWhiteSpace(value.Location.Zip))
                            builder.Append(value.Location.Zip + " : ");
                    }
                    break;
            }
            // Removes each listed character anywhere in the built text, including inside the name,
            // so "St." becomes "St".
            foreach (var search in new string[] { ".", "\"", "\\", "/", "-", ",", "(", ")", "&", "*", ",", "!", "@", "?" })
            {
                builder.Replace(search, string.Empty);
            }
            return builder.ToString();
        }

        /// <summary>
        /// Appends the primary office name in parentheses for users, e.g. "Jane Doe (Main Office)".
        /// Other account types return just the Name.
        /// </summary>
        public static string ToSearchName(this Account value)
        {
            if (value == null)
                return string.Empty;
            StringBuilder builder = new StringBuilder(value.Name);
            if (value.Type == AccountType.User)
            {
                UserOfficeMember primaryOffice = (value as User)?.ToPrimaryOffice();
                if (!string.IsNullOrWhiteSpace(primaryOffice?.Office?.Name))
                    builder.AppendFormat(" ({0})", primaryOffice.Office.Name);
            }
            return builder.ToString();
        }

        /// <summary>
        /// Projects an account onto its type, alias and id as an IAccountAlias.
        /// </summary>
        public static IAccountAlias ToAccountAlias(this Account value)
        {
            if(value == null)
                return null;
            return new AccountAlias
            {
                Type = value.Type,
                Alias = value.Alias,
                AccountId = value.Id
            };
        }

        #endregion account

        #region user

        /// <summary>
        /// Replaces each null list on the user with an empty one in place, so later code can
        /// enumerate or add without null checks. Lists that already exist are kept as they are.
        /// </summary>
        public static User FixNullLists(this User value)
        {
            if (value == null)
                return null;
            if (value.Designations == null)
                value.Designations = new List<Designation>();
            if (value.EmailAddresses == null)
                value.EmailAddresses = new List<EmailAddress>();
            if (value.Languages == null)
                value.Languages = new List<Language>();
            if (value.Links == null)
                value.Links = new List<Link>();
            if (value.MlsAgency == null)
                value.MlsAgency = new List<MlsAgency>();
            if (value.OfficeGroups == null)
                value.OfficeGroups = new List<OfficeGroupSelection>();
            if (value.OfficeMembers == null)
                value.OfficeMembers = new List<UserOfficeMember>();
            if (value.Personas == null)
                value.Personas = new List<PersonaSelection>();
            if (value.Phones == null)
                value.Phones = new List<Phone>();
            if (value.SocialLinks == null)
                value.SocialLinks = new List<SocialLink>();
            return value;
        }

        /// <summary>
        /// Returns false for a null user or null persona list. Otherwise it checks whether any
        /// selected persona has the broker id.
        /// </summary>
        public static bool IsBroker(this UserAccount value)
        {
            if (value?.Personas == null)
                return false;
            // The broker persona is the one treated as broker by IsPublic.
            return value.Personas.ToList().Where(p => p.Id == (int)PersonaId.Broker).Any();
        }

        /// <summary>
        /// Null-safe, so a null office or null OfficeType yields false because the null comparison
        /// never equals an int.
        /// </summary>
        public static bool IsType(this Office value, OfficeTypeId officeType)
        {
            return value?.OfficeType?.Id == (int)officeType;
        }

        /// <summary>
        /// Treats a null collection as empty.
        /// </summary>
        public static bool IsEmpty<T>(this ICollection<T> value)
        {
            if (value == null)
                return true;
            return !value.Any();
        }

        /// <summary>
        /// Joins first and last name with one space, skipping blank parts. First name only gives
        /// "Jane", and last name only gives "Doe" after the trim.
        /// </summary>
        private static string ToFirstNameLastName(this User value)
        {
            if (value == null)
                return string.Empty;
            StringBuilder builder = new StringBuilder();
            if (!string.IsNullOrWhiteSpace(value.FirstName))
            {
                builder.Append(value.FirstName);
                builder.Append(' ');
            }
            if (!string.IsNullOrWhiteSpace(value.LastName))
            {
                builder.Append(value.LastName);
            }
            return builder.ToString().Trim();
        }

        #endregion user

        /// <summary>
        /// Returns the account's Name as is. A null account gives an empty string.
        /// </summary>
        public static string ToFullName(this Account value)
        {
            if (value == null)
                return string.Empty;
            return value.Name;
        }

        /// <summary>
        /// The default persona is simply the first entry in the user's persona list order.
        /// </summary>
        public static PersonaSelection ToDefaultPersona(this UserAccount value)
        {
            if (value == null)
                return null;
            if (value.Personas == null)
                return null;
            return value.Personas.FirstOrDefault();
        }

        /// <summary>
        /// Gives the default persona's name, or an empty string when there is no persona or its
        /// name is blank.
        /// </summary>
        public static string ToPersonaName(this UserAccount value)
        {
            var defaultPersona = ToDefaultPersona(value);
            if (defaultPersona == null)
                return string.Empty;
            if (!string.IsNullOrWhiteSpace(defaultPersona.Name))
                return defaultPersona.Name;
            return string.Empty;
        }

        /// <summary>
        /// Wraps an office as a membership entry. Only the office's name and id are carried, via
        /// ToOfficeSelection.
        /// </summary>
        public static UserOfficeMember ToUserOfficeMember(this Office value, bool primary = false)
        {
            if (value == null)
                return null;
            return new UserOfficeMember
            {
                Office = value.ToOfficeSelection(),
                IsPrimaryOffice = primary,
            };
        }

        public static OfficeSelection ToOfficeSelection(this Office value)
        {
            if (value == null)
                return null;
            return new OfficeSelection
            {
                Name = value.Name,
                Id = value.Id
            };
        }

        /// <summary>
        /// Name is the enum member's identifier text, not a display label.
        /// </summary>
        public static PersonaSelection ToPersonaSelection(this PersonaId value)
        {
            return new PersonaSelection
            {
                Id = (int)value,
                Name = value.ToString()
            };
        }

        /// <summary>
        /// ToPrimaryOfficeSelection, ToPrimaryOfficeId and ToPrimaryOfficeName all resolve through
        /// ToPrimaryOffice, so they agree on which office is primary.
        /// </summary>
        public static OfficeSelection ToPrimaryOfficeSelection(this UserAccount value)
        {
            if (value == null)
                return null;
            var primaryOffice = value.ToPrimaryOffice();
            return primaryOffice?.Office;
        }

        /// <summary>
        /// Returns null when there is no membership list or no membership is flagged primary.
        /// </summary>
        public static UserOfficeMember ToPrimaryOffice(this UserAccount value)
        {
            if (value?.OfficeMembers == null)
                return null;
            // if two or more are set to primary, take lowest id
            return value.OfficeMembers.Where(r => r.IsPrimaryOffice).OrderBy(r => r.Id).FirstOrDefault();
        }

        public static int? ToPrimaryOfficeId(this UserAccount value)
        {
            if (value == null)
                return null;
            return value.ToPrimaryOffice()?.Office?.Id;
        }

        public static string ToPrimaryOfficeName(this UserAccount value)
        {
            var result = value?.ToPrimaryOffice();
            if (result?.Office == null)
                return string.Empty;
            return result.Office.Name;
        }

        /// <summary>
        /// True when the user has at least one office membership of any kind.
        /// </summary>
        public static bool HasOffice(this UserAccount user)
        {
            return user == null
                ? false
                : user.OfficeMembers.Any();
        }

        /// <summary>
        /// Memberships whose Office is null are ignored when matching the id.
        /// </summary>
        public static bool MemberOfOffice(this UserAccount value, int officeId)
        {
            return !value.HasOffice()
                ? false
                : value.OfficeMembers.Where(o => o.Office != null && o.Office.Id == officeId).Any();
        }

        /// <summary>
        /// True when ToPrimaryOffice finds a membership flagged primary.
        /// </summary>
        public static bool HasPrimaryOffice(this UserAccount user)
        {
            return user.ToPrimaryOffice() != null;
        }

        /// <summary>
        /// True when the user has at least one persona selection.
        /// </summary>
        public static bool HasPersona(this UserAccount profile)
        {
            return profile == null
                ? false
                : profile.Personas.Any();
        }

        /// <summary>
        /// A location is searchable only with a latitude above zero and a longitude below zero. A
        /// radius, when given, must be at least 1 mile, so 0.5 is rejected, while no radius at all
        /// is accepted.
        /// </summary>
        public static bool HasSearchableLocation(this BaseSearchCriteria value)
        {
            if (value?.Location == null || value.Location.Lat <= 0.0m || value.Location.Lng >= 0.0m)
                return false;
            if (value.RadiusInMiles.HasValue && value.RadiusInMiles.Value < 1)
            {
                // A 0 radius is not very useful
                return false;
            }
            return true;
        }

        /// <summary>
        /// Copies the listed criteria fields into a fresh UserSearchCriteria. Location is shared by
        /// reference.
        /// </summary>
        public static UserSearchCriteria ToUserSearchCriteria(this UserSearchCriteria value)
        {
            return new UserSearchCriteria
            {
                Designation = value.Designation,
                HasImage = value.HasImage,
                Language = value.Language,
                Location = value.Location,
                Name = value.Name,
                SortOrder = value.SortOrder,
                RadiusInMiles = value.RadiusInMiles,
                IsPublic = value.IsPublic
            };
        }

        /// <summary>
        /// Converts URL-bound office criteria into the plain criteria type, carrying Bounds along
        /// with the common fields.
        /// </summary>
        public static OfficeSearchCriteria ToOfficeSearchCriteria(this OfficeSearchCriteriaFromUrl value)
        {
            return new OfficeSearchCriteria
            {
                Bounds = value.Bounds,
                Designation = value.Designation,
                Language = value.Language,
                Location = value.Location,
                Name = value.Name,
                SortOrder = value.SortOrder,
                RadiusInMiles = value.RadiusInMiles,
                IsPublic = value.IsPublic
            };
        }

        /// <summary>
        /// The cast makes overload resolution pick the Account version. Calling
        /// ClearNonPublicValues on the Office directly would choose this same method and recurse.
        /// </summary>
        public static Office ClearNonPublicValues(this Office value)
        {
            if (value == null)
                return null;
            (value as Account).ClearNonPublicValues();
            return value;
        }

        public static Account ClearNonPublicValues(this Account value)
        {
            if (value == null)
                return null;
            // Keeps only entries flagged PublicDisplay. The Where results are lazy queries, so
            // they are evaluated when the lists are later enumerated.
            value.EmailAddresses = value.EmailAddresses.ToListEmptyForNull().Where(e => e.PublicDisplay);
            value.Links = value.Links.ToListEmptyForNull().Where(l => l.PublicDisplay);
            value.Phones = value.Phones.ToListEmptyForNull().Where(p => p.PublicDisplay);
            value.ClearPrivate();
            return value;
        }

        /// <summary>
        /// Strips the nested profile in place. The cast routes the call to the Account overload.
        /// </summary>
        public static UserFound ClearNonPublicValues(this UserFound value)
        {
            if (value == null)
                return null;
            if (value.Profile == null)
                return value;
            (value.Profile as Account).ClearNonPublicValues();
            return value;
        }

        public static AgentSearchResult ClearNonPublicValues(this AgentSearchResult value)
        {
            if (value == null)
                return null;
            (value.Profile as Account).ClearNonPublicValues();
            return value;
        }

        /// <summary>
        /// Delegates to whichever overload matches the static type of the Office property.
        /// </summary>
        public static OfficeFound ClearNonPublicValues(this OfficeFound value)
        {
            if (value == null)
                return null;
            value.Office.ClearNonPublicValues();
            return value;
        }

        /// <summary>
        /// Builds the full image URI by appending "alias.png" directly to the folder's path. A
        /// folder path "/img/user/" with alias "jdoe" gives "/img/user/jdoe.png", so the folder
        /// path needs a trailing slash.
        /// </summary>
        public static Uri CalculateImageUrl(this User value, Uri imageFolder)
        {
            if (value == null)
                return null;
            if (!value.HasImage)
                return null;
            if (imageFolder == null)
                return null;
            if (string.IsNullOrWhiteSpace(value.Alias))
                return null;
            UriBuilder path = new UriBuilder(imageFolder);
            path.Path = path.Path + value.CalculateImageFileName();
            return path.Uri;
        }

        /// <summary>
        /// Unlike ToImageFile, this ignores HasImage and gives ".png" for a null alias.
        /// </summary>
        public static string CalculateImageFileName(this User value)
        {
            if (value == null)
                return string.Empty;
            return value.Alias + ".png";
        }

        /// <summary>
        /// Picks a per-type subfolder under the configured file root: users use "account/", others
        /// use their lowercased type name, e.g. "office/". It then hands the folder to the Uri
        /// overload of SetImageUrl. A missing root leaves the account unchanged, while a null
        /// config throws.
        /// </summary>
        public static T SetImageUrl<T>(this T value, IDomainConfig config) where T : Account
        {
            if (value == null)
                return null;
            if (config == null)
                throw new ArgumentNullException(nameof(config));
            var imageFolder = config.FileRootUri;
            if (imageFolder == null)
                return value;
            UriBuilder builder = new UriBuilder(imageFolder);
            // The segment is appended straight onto the root's path, so a root path "/files/"
            // becomes "/files/office/". A root without a trailing slash would merge into the
            // segment.
            builder.Path = builder.Path + (value.Type == AccountType.User ? "account" : value.Type.ToString().ToLower()) + "/";
            return (T)value.SetImageUrl(builder.Uri);
        }

        /// <summary>
        /// Produces one agent record per MLS agency entry, repeating the user's names on each. The
        /// Select is deferred, so it reflects the user as it is when enumerated.
        /// </summary>
        public static IEnumerable<RealEstate.MultipleListingServiceAgent> ToMultipleListingServiceAgents(this User user)
        {
            if (user == null)
                return new RealEstate.MultipleListingServiceAgent[0];
            if (user.MlsAgency == null)
                return new RealEstate.MultipleListingServiceAgent[0];
            return user.MlsAgency.Select(a => new RealEstate.MultipleListingServiceAgent
            {
                FirstName = user.FirstName,
                LastName = user.LastName,
                MiddleName = user.MiddleName,
                MlsId = a.MlsId,
                MlsUserCode = a.UserCode,
                RosterUserAccountId = user.Id
            });
        }

        /// <summary>
        /// Returns the first email address in list order, or an empty string when there are none.
        /// </summary>
        public static string ToAlternateEmail(this Account value)
        {
            if (value == null)
                return string.Empty;
            if (value.EmailAddresses == null)
                return string.Empty;
            if (!value.EmailAddresses.Any())
                return string.Empty;
            return value.EmailAddresses.First().Email;
        }

        /// <summary>
        /// Joins street lines as "12 Oak St, Suite 4". The second line is added only when it is not
        /// blank.
        /// </summary>
        public static string ToLocationStreetAddress(this Account value)
        {
            if (value == null)
                return null;
            StringBuilder street = new StringBuilder(value.Location.Address);
            if (!string.IsNullOrWhiteSpace(value.Location.Address2))
                street.Append(", " + value.Location.Address2);
            return street.ToString();
        }

        /// <summary>
        /// Same street-line join as ToLocationStreetAddress, applied to an Address's Street and
        /// Street2.
        /// </summary>
        public static string ToStreetAddress(this Address value)
        {
            if (value == null)
                return null;
            StringBuilder street = new StringBuilder(value.Street);
            if (!string.IsNullOrWhiteSpace(value.Street2))
                street.Append(", " + value.Street2);
            return street.ToString();
        }

        /// <summary>
        /// Chooses the sending address for an account. With getFromProfile set, a first profile
        /// email wins outright. Otherwise users get an address built from their alias, companies
        /// must have a profile email or this throws, and other types (including teams) use the
        /// first profile email, logging a warning and returning null when it is blank.
        /// </summary>
        public static string ToEmailAddress(this Account value, ILogger logger, bool getFromProfile = false)
        {
            if (value == null)
                return null;
            var email = value.EmailAddresses?.FirstOrDefault()?.Email;
            if (getFromProfile && email != null)
                return email;
            switch (value.Type)
            {
                case AccountType.User:
                    return value.ToAtDomainEmailAddress();
                case AccountType.Company:
                    if (value.EmailAddresses.IsNullOrEmpty())
                        throw new ArgumentException("missing email address for company account " + value.Id.ToString(), nameof(value));
                    if (value.EmailAddresses != null)
                        return value.EmailAddresses.First().Email;
                    return string.Empty;
                default:
                    if (string.IsNullOrWhiteSpace(email))
                    {
                        logger?.Warn($"Missing profile email for \nvalue: {value}");
                        return null;
                    }
                    return email;
            }
        }

        /// <summary>
        /// Builds alias@ a fixed domain, and throws for a blank alias because such an address would
        /// be unusable.
        /// </summary>
        private static string ToAtDomainEmailAddress(this Account value)
        {
            if (string.IsNullOrWhiteSpace(value.Alias))
                throw new ArgumentException("empty alias for " + value.Id.ToString(), nameof(value));
            return value.Alias + "@realty.example";
        }

        /// <summary>
        /// Formats "Name &lt;email&gt;" with double quotes removed from the name, so Jane "JD" Doe
        /// becomes "Jane JD Doe &lt;addr&gt;". An empty name leaves just "&lt;addr&gt;" after the
        /// trim. A null account returns null before Name is read, because the email lookup returns
        /// null first.
        /// </summary>
        public static string ToDisplayEmailAddress(this Account value, ILogger logger, bool getFromProfile = false)
        {
            var email = value.ToEmailAddress(logger, getFromProfile);
            if (string.IsNullOrEmpty(email))
                return null;
            var displayName = value.Name;
            if (!string.IsNullOrEmpty(displayName))
                displayName = displayName.Replace("\"", "");
            return (displayName + " <" + email + ">").Trim();
        }

        /// <summary>
        /// Like ToEmailAddress but without logging, and teams as well as users get the alias-based
        /// address. Any other type returns the first profile email, or null.
        /// </summary>
        public static string FromEmailAddress(this Account value, bool getFromProfile = false)
        {
            if (value == null)
                return null;
            if (getFromProfile && value.EmailAddresses?.FirstOrDefault()?.Email != null)
                return value.EmailAddresses?.FirstOrDefault()?.Email;
            switch (value.Type)
            {
                case AccountType.Company:
                    if (value.EmailAddresses.IsNullOrEmpty())
                        throw new ArgumentException("missing email address for company account " + value.Id.ToString(), nameof(value));
                    if (value.EmailAddresses != null)
                        return value.EmailAddresses.First().Email;
                    return string.Empty;
                case AccountType.Team:
                case AccountType.User:
                    if (string.IsNullOrWhiteSpace(value.Alias))
                        throw new ArgumentException("empty alias for " + value.Id.ToString(), nameof(value));
                    return value.Alias + "@realty.example";
                default:
                    return value.EmailAddresses?.FirstOrDefault()?.Email;
            }
        }

        /// <summary>
        /// Creates a plain Account holding only the base fields, dropping subtype data. Collections
        /// and Location are shared with the source.
        /// </summary>
        public static Account ToBaseAccount(this Account value)
        {
            if(value == null)
                return null;
            return new Account
            {
                Alias = value.Alias,
                Created = value.Created,
                EmailAddresses = value.EmailAddresses,
                HasImage = value.HasImage,
                Id = value.Id,
                ImageUrl = value.ImageUrl,
                IsActive = value.IsActive,
                IsDeleted = value.IsDeleted,
                Name = value.Name,
                Links = value.Links,
                Location = value.Location,
                LocationName = value.LocationName,
                Phones = value.Phones,
                SocialLinks = value.SocialLinks,
                SocialMedia = value.SocialMedia,
                Type = value.Type,
                Updated = value.Updated,
                UpdatedUserId = value.UpdatedUserId,
                Video = value.Video
            };
        }

        /// <summary>
        /// Looks for phones that are SMS-capable or have PhoneCategory id 2, the category
        /// ToMobilePhone(string) assigns. SMS numbers are ordered first, and the stable sort keeps
        /// list order among equals, so the first SMS number wins, otherwise the first category-2
        /// number.
        /// </summary>
        public static string ToMobilePhone(this Account user)
        {
            if (!user.Phones.Any(x => x.IsSms || x.PhoneType.PhoneCategory?.Id == 2))
                return string.Empty;
            return user.Phones
                .OrderByDescending(x => x.IsSms)
                .First(x => x.IsSms || x.PhoneType.PhoneCategory?.Id == 2)
                .Number;
        }

        /// <summary>
        /// Wraps a raw address as an unverified EmailAddress. A blank string gives null.
        /// </summary>
        public static EmailAddress ToEmailAddress(this string value)
        {
            if (string.IsNullOrWhiteSpace(value))
                return null;
            return new EmailAddress
            {
                Email = value,
                IsVerified = false,
            };
        }

        /// <summary>
        /// Creates an SMS phone in category 2, the pairing that ToMobilePhone(Account) looks for.
        /// </summary>
        public static Phone ToMobilePhone(this string value)
        {
            if (string.IsNullOrWhiteSpace(value))
                return null;
            return new Phone
            {
                Number = value,
                IsSms = true,
                PhoneType = new PhoneType { PhoneCategory = new PhoneCategory { Id = 2 } }
            };
        }

        /// <summary>
        /// Takes the first phone that is neither SMS nor category 2, in list order, or an empty
        /// string when there is none.
        /// </summary>
        public static string ToOfficePhone(this Account value)
        {
            if(!value.Phones.Any(x => !x.IsSms && x.PhoneType.PhoneCategory?.Id != 2))
                return string.Empty;
            return value.Phones.First(x => !x.IsSms && x.PhoneType.PhoneCategory?.Id != 2).Number;
        }

        /// <summary>
        /// Creates a non-SMS phone in category 1. ToOfficePhone(Account) picks it up because it is
        /// neither SMS nor category 2.
        /// </summary>
        public static Phone ToOfficePhone(this string value)
        {
            if (string.IsNullOrWhiteSpace(value))
                return null;
            return new Phone
            {
                Number = value,
                IsSms = false,
                PhoneType = new PhoneType { PhoneCategory = new PhoneCategory { Id = 1 } }
            };
        }

        /// <summary>
        /// Non-throwing counterpart of Validate, checking the same six required fields.
        /// </summary>
        public static bool IsValid(this DirectoryAccountRequest value)
        {
            if (value == null)
                return false;
            if (string.IsNullOrWhiteSpace(value.Alias))
                return false;
            if (string.IsNullOrWhiteSpace(value.FirstName))
                return false;
            if (string.IsNullOrWhiteSpace(value.LastName))
                return false;
            if (string.IsNullOrWhiteSpace(value.MobilePhone))
                return false;
            if (string.IsNullOrWhiteSpace(value.OfficeName))
                return false;
            if (string.IsNullOrWhiteSpace(value.Password))
                return false;
            return true;
        }

        /// <summary>
        /// Checks the fields in a fixed order and throws on the first blank one, so the message
        /// names only that field.
        /// </summary>
        public static void Validate(this DirectoryAccountRequest value)
        {
            if (value == null)
                throw new ArgumentNullException(nameof(value));
            if (string.IsNullOrWhiteSpace(value.Alias))
                throw new ArgumentException("empty Alias");
            if (string.IsNullOrWhiteSpace(value.FirstName))
                throw new ArgumentException("empty FirstName");
            if (string.IsNullOrWhiteSpace(value.LastName))
                throw new ArgumentException("empty LastName");
            if (string.IsNullOrWhiteSpace(value.MobilePhone))
                throw new ArgumentException("empty MobilePhone");
            if (string.IsNullOrWhiteSpace(value.OfficeName))
                throw new ArgumentException("empty OfficeName");
            if (string.IsNullOrWhiteSpace(value.Password))
                throw new ArgumentException("empty Password");
        }

        /// <summary>
        /// Matches by persona name, ignoring case, and returns the first match. An unknown name
        /// gives null.
        /// </summary>
        public static Persona ToPersona(this PersonaSelection personaSelection, IEnumerable<Persona> personas)
        {
            if (personas == null)
                return null;
            return personas.FirstOrDefault(p => p.Name.Equals(personaSelection.Name, StringComparison.InvariantCultureIgnoreCase));
        }

        /// <summary>
        /// Merges each selected persona's default authorized and administrative types into the
        /// user's lists, then removes duplicates and sorts with the default string comparer. For
        /// example, existing ["b"] plus defaults ["a","b"] gives ["a","b"].
        /// </summary>
        public static UserAccount AssignDefaultTypes(this UserAccount value, IEnumerable<Persona> personas)
        {
            if (value == null)
                throw new ArgumentNullException(nameof(value));
            if (personas == null)
                throw new ArgumentNullException(nameof(personas));
            // The catalogue is materialized once so each selection's lookup does not re-enumerate
            // the caller's sequence.
            var persons = personas.ToList();
            var authorizedTypes = new List<string>(value.AuthorizedTypes);
            var administrativeTypes = new List<string>(value.AdministrativeTypes);
            var personasSelected = value.Personas.Select(personaSelection => personaSelection.ToPersona(persons));
            // Selections whose name matches no catalogue persona are skipped.
            foreach (var persona in personasSelected.Where(persona => persona != null))
            {
                if (!persona.DefaultAuthorizedTypes.IsNullOrEmpty())
                    authorizedTypes.AddRange(persona.DefaultAuthorizedTypes);
                if (!persona.DefaultAdministrativeTypes.IsNullOrEmpty())
                    administrativeTypes.AddRange(persona.DefaultAdministrativeTypes);
            }
            value.AuthorizedTypes = authorizedTypes.Distinct().OrderBy(t => t).ToList();
            value.AdministrativeTypes = administrativeTypes.Distinct().OrderBy(t => t).ToList();
            return value;
        }

        /// <summary>
        /// Converts a feature group into legacy features: noise values are dropped, each remaining
        /// feature gets a composed name and type suffix, and the result is ordered by type then
        /// name. Duplicate names are kept.
        /// </summary>
        public static IEnumerable<LegacyFeature> ToLegacyFeatures(this FeatureGroup featureGroup, LegacyFeatureType featureType)
        {
            if (featureGroup == null)
                return new LegacyFeature[0];
            // A null or empty feature list gives an empty array instead of an empty list.
            if (featureGroup.Features.Skip())
                return new LegacyFeature[0];
            var list = new List<LegacyFeature>();
            foreach (var feature in featureGroup.Features)
            {
                if (feature.Skip())
                    continue;
                var legacy = new LegacyFeature
                {
                    Name = feature.ToName(featureGroup),
                    Type = featureType
                };
                legacy = legacy.SuffixName();
                list.Add(legacy);
            }
            return list.OrderBy(l => l.Type).ThenBy(l => l.Name);
        }

        private static bool Skip(this IEnumerable<Feature> value)
        {
            if (value == null)
                return true;
            return !value.Any();
        }

        /// <summary>
        /// Flags placeholder values to drop. Whole names such as "0" or "other" are matched exactly
        /// after lowercasing and trimming. Prefix words count only as the whole name or when
        /// followed by a space or ", ", so "No Garage" is skipped but "North View" is kept.
        /// </summary>
        private static bool Skip(this Feature value)
        {
            if (value == null)
                return true;
            string[] names = new string[] { "0", "city", "finished", "full", "installed", "other", "private", "partial", "public", "sale", "some" };
            string[] prefixes = new string[] { "lower", "main", "n", "no", "none", "upper" };
            if (string.IsNullOrWhiteSpace(value.Name))
                return true;
            var name = value.Name.ToLowerInvariant().Trim();
            if (names.Where(s => string.Equals(s, name)).Any())
                return true;
            if (prefixes.Where(s => string.Equals(s, name) || name.StartsWith(s + " ") || name.StartsWith(s + ", ")).Any())
                return true;
            return false;
        }

        /// <summary>
        /// Composes the feature's display name from the group and the feature. The checks run in
        /// order: yes/y answers become the group name, then GroupAsName, then a suffixed form, then
        /// a prefixed form, else the trimmed feature name.
        /// </summary>
        private static string ToName(this Feature value, FeatureGroup featureGroup)
        {
            if (value == null)
                return string.Empty;
            if (featureGroup == null)
                return value.Name.Trim();
            if (string.IsNullOrWhiteSpace(featureGroup.Name))
                return value.Name.Trim();
            if (string.IsNullOrWhiteSpace(value.Name))
                return featureGroup.Name.Trim();
            if (string.Equals(value.Name, "yes", StringComparison.InvariantCultureIgnoreCase) || string.Equals(value.Name, "y", StringComparison.InvariantCultureIgnoreCase))
            {
                // A yes/y answer in group "GarageYN" becomes "Garage". The last two characters are
                // cut using the trimmed length.
                if (featureGroup.Name.Trim().EndsWith("yn", StringComparison.OrdinalIgnoreCase))
                    return featureGroup.Name.Substring(0, featureGroup.Name.Trim().Length - 2);
                else
                    return featureGroup.Name.Trim();
            }
            // For group "Fireplace" with feature "Gas", the result is just "Fireplace".
            if (featureGroup.GroupAsName(value))
                return featureGroup.Name.Trim();
            // For group "Heating" with feature "Forced Air", the result is "Forced Air Heating".
            // This check runs before the prefix one, so a group on both lists is suffixed.
            if (featureGroup.GroupSuffixName(value))
                return (value.Name + " " + featureGroup.ToDisplayName()).Trim();
            // For group "Fuel Description" with feature "Gas", ToDisplayName strips "Description",
            // giving "Fuel Gas".
            if (featureGroup.GroupPrefixName(value))
                return (featureGroup.ToDisplayName() + " " + value.Name).Trim();
            return value.Name.Trim();
        }

        /// <summary>
        /// For Exterior, Floors, Roof and View features, appends the type word unless the name
        /// already contains it: Roof "Tile" becomes "Tile Roof". Floors names ending in "carpet"
        /// are left alone. Other types pass through unchanged.
        /// </summary>
        private static LegacyFeature SuffixName(this LegacyFeature value)
        {
            if (value == null)
                return null;
            if (string.IsNullOrWhiteSpace(value.Name))
                return value;
            var name = value.Name.ToLowerInvariant().Trim();
            foreach (var suffix in new LegacyFeatureType[] { LegacyFeatureType.Exterior, LegacyFeatureType.Floors, LegacyFeatureType.Roof, LegacyFeatureType.View})
            {
                if (value.Type == suffix)
                {
                    if (!name.Contains(value.Type.ToString().ToLowerInvariant()))
                    {
                        if(suffix == LegacyFeatureType.Floors && name.EndsWith("carpet"))
                            return value;
                        value.Name = value.Name.Trim() + " " + value.Type.ToString();
                        return value;
                    }
                }
            }
            return value;
        }

        /// <summary>
        /// An integer not among those returned by
        /// GenericEnum&lt;UdbFeatureCategory&gt;.GetIntegers() maps to Unknown instead of an
        /// unnamed enum value.
        /// </summary>
        public static UdbFeatureCategory ToUdbFeatureCategory(this int value)
        {
            if (!GenericEnum<UdbFeatureCategory>.GetIntegers().Contains(value))
                return UdbFeatureCategory.Unknown;
            return (UdbFeatureCategory)value;
        }

        /// <summary>
        /// Maps a group id to the enum the same way. Site is kept only when the group's name
        /// contains "site", so a group with the Site id but another name becomes Unknown.
        /// </summary>
        public static UdbFeatureGroup ToUdbFeatureGroup(this FeatureGroup value)
        {
            if (value == null)
                return UdbFeatureGroup.Unknown;
            if (!GenericEnum<UdbFeatureGroup>.GetIntegers().Contains(value.Id))
                return UdbFeatureGroup.Unknown;
            var group = (UdbFeatureGroup)value.Id;
            var name = string.IsNullOrWhiteSpace(value.Name) ? string.Empty : value.Name.ToLowerInvariant().Trim();
            var check = group.ToString().ToLowerInvariant();
            if (group == UdbFeatureGroup.Site && !name.Contains(check))
                return UdbFeatureGroup.Unknown;
            return group;
        }

        /// <summary>
        /// Removes the first "description" in the name and maps a few fixed names to display text;
        /// the group's Name is left as it is.
        /// </summary>
        private static string ToDisplayName(this FeatureGroup value)
        {
            // Only the first search term found is removed. A name that is exactly "description" is
            // returned unchanged.
            string[] search = new string[] { "description" };
            if (string.IsNullOrWhiteSpace(value?.Name))
                return string.Empty;
            var name = value.Name.ToLowerInvariant().Trim();
            var displayName = value.Name;
            foreach (var s in search)
            {
                if(string.Equals(s, name))
                    return value.Name;
                var index = name.IndexOf(s, StringComparison.OrdinalIgnoreCase);
                if (index >= 0)
                {
                    // Removal uses the index found in the lowercased trimmed name against the
                    // original Name. For "HotWaterDescription" this gives "HotWater", which the
                    // mapping below turns into "Hot Water".
                    displayName = value.Name.Remove(index, s.Length).Trim();
                    name = displayName.ToLowerInvariant();
                    break;
                }
            }
            // These lookups run on the already-stripped lowercase name, so "Heating Cooling Type"
            // maps to "Heat".
            var dictionary = new Dictionary<string, string>
            {
                { "hotwater", "Hot Water" },
                { "basementfoundation", "Basement/Foundation"},
                { "heating cooling type", "Heat"}
            };
            foreach(var key in dictionary.Keys)
            {
                if (string.Equals(name, key))
                {
                    return dictionary[key];
                }
            }
            return displayName;
        }

        /// <summary>
        /// True for the listed group names regardless of feature, or for a feature named "on site"
        /// in any named group. "Parking" with "On Site" therefore yields just "Parking".
        /// </summary>
        private static bool GroupAsName(this FeatureGroup value, Feature feature)
        {
            if (string.IsNullOrWhiteSpace(value?.Name))
                return false;
            var name = value.Name.ToLowerInvariant().Trim();
            var groupNames = new string[] { "fireplace", "garage", "sewer", "rv parking" };
            var featureNames = new string[] { "on site" };
			return groupNames.Contains(name) ? true : featureNames.Contains(feature.Name.ToLowerInvariant().Trim());
        }

        private static bool GroupPrefixName(this FeatureGroup value, Feature feature)
        {
            if (string.IsNullOrWhiteSpace(value?.Name))
                return false;
            // A group name that already contains the feature text is never prefixed, which avoids
            // doubling words.
            if(value.Name.ToLowerInvariant().Contains(feature.Name.ToLowerInvariant()))
                return false;
            var name = value.Name.ToLowerInvariant().Trim();
            var names = new string[] { "fueldescription", "fuel description", "heatingdescription", "heating description", "hotwaterdescription", "hot water description", "energy source", "primary flooring" };
            return names.Contains(name);
        }

        private static bool GroupSuffixName(this FeatureGroup value, Feature feature)
        {
            if (string.IsNullOrWhiteSpace(value?.Name))
                return false;
            // Same containment guard as GroupPrefixName, so group "Basement" with feature
            // "basement" falls through to the plain feature name.
            if (value.Name.ToLowerInvariant().Contains(feature.Name.ToLowerInvariant()))
                return false;
            var featureName = feature.Name.ToLowerInvariant().Trim();
            // A plain integer feature is suffixed in any named group: "2" in group "Level" gives
            // "2 Level". Text such as "02" fails the round-trip check because it parses to 2 but
            // does not print back the same.
            if (int.TryParse(feature.Name, out int number))
            {
                if (string.Equals(number.ToString(), feature.Name.Trim()))
                    return true;
            }
            var featureNames = new string[] { "on property" };
            // "on property" is suffixed in any named group. Other features are suffixed only when
            // the group name is on the list below.
            if (featureNames.Contains(featureName))
                return true;
            var names = new string[] { "air conditioning", "basement", "basementfoundation", "basement foundation", "communications", "floors", "heat", "heating", "heating cooling type", "heat source/type", "hvac", "ceiling", "ceilings", "cooling", "dining", "dining area", "driveway", "driveway surface", "fireplace", "fireplacedescription", "fireplace description", "garage type", "level", "parking", "phone lines", "sewage system" };
            var groupName = value.Name.ToLowerInvariant().Trim();
            return names.Contains(groupName);
        }
    }
}
