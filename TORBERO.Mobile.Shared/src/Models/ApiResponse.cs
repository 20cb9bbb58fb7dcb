/*
 * Adapts roster and consumer domain objects into flat, mostly string-based models for the mobile
 * layer, and defines a generic API result holder. Each CompatAccount constructor calls its
 * matching Copy overload. The User and Office overloads first run the Account overload through a
 * cast and then add their own fields, so shared account fields are filled before type-specific
 * ones. Social links, resources, languages and designations are flattened into per-network
 * properties or single strings. CompatConsumerProfile copies a consumer profile field by field.
 */
using System.Collections.Generic;
using System.Linq;

namespace TORBERO.Mobile.Shared.Models
{
    public class ApiResponse
    {
        public bool Succeeded { get; set; }
        public DialogMessage DialogMessage { get; set; }
        /// <summary>
        /// Set to an empty list by the constructor and assignable only inside the class, so callers
        /// add messages to this list rather than replacing it.
        /// </summary>
        public List<string> Error { get; private set; }

        public ApiResponse()
        {
            Error = new List<string>();
        }
    }

    public class CompatAccount
    {
        /// <summary>
        /// Advisor is an alias with the same value, 2, as Team, so the two compare equal and cannot
        /// be told apart once stored.
        /// </summary>
        public enum AccountType
        {
            Unknown = 0,
            Agent = 1,
            Team = 2,
            Office = 3,
            Advisor = Team,
        }

        public bool IsTextEnabled { get; set; }
        public int Id { get; set; }
        public string FullName { get; set; }
        public string ProfileImageUrl { get; set; }
        public string Alias { get; set; }
        public string Title { get; set; }
        public string TagLine { get; set; }
        public string OfficeName { get; set; }
        public string Phone { get; set; }
        public string Email { get; set; }
        public string FacebookUrl { get; set; }
        public string GoogleUrl { get; set; }
        public string InstagramUrl { get; set; }
        public string LinkedInUrl { get; set; }
        public string TumblrUrl { get; set; }
        public string TwitterUrl { get; set; }
        public string YoutubeUrl { get; set; }
        public string Languages { get; set; }
        public string Designations { get; set; }
        public string Resources { get; set; }

        public LatLong Location { get; set; }

        public CompatAccount.AccountType Type { get; set; }

        public CompatAccount(Torbero.Domain.Models.Roster.Account account)
        {
            Copy(account);

        }
        public CompatAccount(Torbero.Domain.Models.Roster.User user)
        {
            Copy(user);
        }

        public CompatAccount(Torbero.Domain.Models.Roster.Office office)
        {
            Copy(office);
        }

        /// <summary>
        /// Overwrites the shared fields from a roster account. Fields this run does not assign,
        /// such as a social URL the account lacks, Title or Location, keep whatever value they
        /// already had, so calling Copy again on an existing instance can leave older values in
        /// place.
        /// </summary>
        public void Copy(Torbero.Domain.Models.Roster.Account account)
        {
            // An account with no primary phone counts as not text-enabled, and Phone becomes null.
            IsTextEnabled = account.PrimaryPhone?.IsSms ?? false;

            Id = account.Id;
            FullName = account.Name;
            ProfileImageUrl = account.ImageUrl?.AbsoluteUri;
            Alias = account.Alias;
            OfficeName = account.LocationName;
            Phone = account.PrimaryPhone?.Number;
            // Roster User maps to Agent; any roster type other than User, Team or Office becomes
            // Unknown.
            switch (account.Type)
            {
                case Torbero.Domain.Models.Roster.AccountType.User:
                    Type = CompatAccount.AccountType.Agent;
                    break;
                case Torbero.Domain.Models.Roster.AccountType.Team:
                    Type = CompatAccount.AccountType.Team;
                    break;
                case Torbero.Domain.Models.Roster.AccountType.Office:
                    Type = CompatAccount.AccountType.Office;
                    break;
                default:
                    Type = CompatAccount.AccountType.Unknown;
                    break;
            }

            // Email falls back in order: the first listed address; then the alias joined to a
            // fixed domain; then null when there are no addresses and the alias is null or empty.
            if (account.EmailAddresses != null && account.EmailAddresses.Count() != 0)
            {
                Email = account.EmailAddresses.ElementAt(0).Email;
            }
            else if (!string.IsNullOrEmpty(account.Alias))
            {
                Email = account.Alias + "@realty.example";
            }
            else
            {
                Email = null;
            }

            if (account.SocialLinks != null)
            {
                for (int i = 0; i < account.SocialLinks.Count; i++)
                {
                    Torbero.Domain.Models.Roster.SocialLink link = account.SocialLinks[i];
                    string url = link.Url;
                    if (!url.StartsWith("http"))
                    {
                        url = "https://" + url;
                    }

                    // Links are matched on the integer value of the roster SocialType. Unmatched
                    // ids are ignored, and when two links share a type the later one in the list
                    // wins.
                    switch (link.SocialTypeId)
                    {

                        case (int)Torbero.Domain.Models.Roster.SocialType.Facebook:
                            FacebookUrl = url;
                            break;
                        case (int)Torbero.Domain.Models.Roster.SocialType.GooglePlus:
                            GoogleUrl = url;
                            break;
                        case (int)Torbero.Domain.Models.Roster.SocialType.Instagram:
                            InstagramUrl = url;
                            break;
                        case (int)Torbero.Domain.Models.Roster.SocialType.LinkedIn:
                            LinkedInUrl = url;
                            break;
                        case (int)Torbero.Domain.Models.Roster.SocialType.Tumblr:
                            TumblrUrl = url;
                            break;
                        case (int)Torbero.Domain.Models.Roster.SocialType.Twitter:
                            TwitterUrl = url;
                            break;
                        case (int)Torbero.Domain.Models.Roster.SocialType.YouTube:
                            YoutubeUrl = url;
                            break;
                    }
                }
            }

            // Resources are joined into one HTML fragment. Entries are separated by "<br>". An
            // entry with a URL becomes an anchor whose text is "- " plus the title, and an entry
            // without one contributes only its title. For A (no URL) then B (URL u) the result is
            // A<br><a href="u">- B</a>. An empty list gives an empty string.
            var resources = account.Links;

            string temp = string.Empty;

            for (int i = 0; i < resources.Count(); i++)
            {
                if (i > 0)
                {
                    temp += "<br>";
                }

                var resource = resources.ElementAt(i);

                if (resource.Url == null)
                {
                    temp += resource.Title;
                }
                else
                {
                    // Surrounding whitespace is trimmed from the URL before it goes into the href.
                    temp += "<a href=\"" + resource.Url.Trim() + "\">- " + resource.Title + "</a>";
                }
            }

            this.Resources = temp;

        }

        /// <summary>
        /// Fills the shared account fields through the Account overload first, then adds the
        /// user-only fields. Languages and designations each become newline-separated lines
        /// prefixed with "- ", so languages X and Y give "- X\n- Y". An empty list gives an empty
        /// string.
        /// </summary>
        public void Copy(Torbero.Domain.Models.Roster.User user)
        {
            Copy((Torbero.Domain.Models.Roster.Account)user);
            Title = user.Title;
            TagLine = user.TagLine;

            var langs = user.Languages;

            string temp = string.Empty;

            for (int i = 0; i < langs.Count(); i++)
            {
                if (i > 0)
                {
                    temp += "\n";
                }

                temp += "- " + langs.ElementAt(i).Name;

            }

            Languages = temp;

            var desgs = user.Designations;

            temp = string.Empty;

            for (int i = 0; i < desgs.Count(); i++)
            {
                if (i > 0)
                {
                    temp += "\n";
                }

                temp += "- " + desgs.ElementAt(i).Name;
            }

            Designations = temp;



        }

        /// <summary>
        /// Location is set only when both latitude and longitude have values, each converted to
        /// double; otherwise Location keeps whatever value it already had.
        /// </summary>
        public void Copy(Torbero.Domain.Models.Roster.Office office)
        {
            Copy((Torbero.Domain.Models.Roster.Account) office);
            if (office?.Location != null)
            {
                if (office.Location.Latitude.HasValue)
                {
                    if (office.Location.Longitude.HasValue)
                    {
                        Location = new LatLong()
                        {
                            Latitude = (double)office.Location.Latitude.Value,
                            Longitude = (double)office.Location.Longitude.Value
                        };
                    }
                }
            }
        }
    }

    /// <summary>
    /// PhoneIsSms and Settings have initializers, but the sole constructor replaces both with the
    /// profile's values, including a null Settings if the profile has one.
    /// </summary>
    class CompatConsumerProfile
    {
        public string FirstName { get; set; }

        public string LastName { get; set; }

        public string Phone { get; set; }

        public bool PhoneIsSms { get; set; } = true;

        public string Address { get; set; }

        public string City { get; set; }

        public string State { get; set; }

        public string PostalCode { get; set; }

        public int? RosterAccountId { get; set; }

        public Torbero.Domain.Models.Consumer.ConsumerSettings Settings { get; set; } = new Torbero.Domain.Models.Consumer.ConsumerSettings();

        public CompatConsumerProfile(Torbero.Domain.Models.Consumer.ConsumerProfile Profile)
        {
            FirstName = Profile.FirstName;
            LastName = Profile.LastName;
            Phone = Profile.Phone;
            PhoneIsSms = Profile.PhoneIsSms;
            Address = Profile.Address;
            City = Profile.City;
            State = Profile.State;
            PostalCode = Profile.PostalCode;
            RosterAccountId = Profile.RosterAccountId;
            Settings = Profile.Settings;
        }
    }
}
