/*
 * Models a consumer account as an int-keyed resource holding login data, a profile, external
 * logins and recently viewed listings. The display names come from the profile, with UserName as
 * the fallback. The owner list is computed from the profile's roster account id rather than
 * stored. Profile and the collections start non-null, and the name properties read Profile without
 * a null check.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Torbero.Domain.Models.Authorization;
using Torbero.Domain.Models.Contracts;
using Newtonsoft.Json;

namespace Torbero.Domain.Models.Consumer
{
    public class ConsumerUser : Resource<int, int>, IIdentifiable, IGuid
    {
        public Guid Guid { get; set; } = Guid.Empty;

        public ConsumerUser()
        {
            // Records the runtime type's full name, so an instance of a subclass reports the
            // subclass name.
            ResourceTypeName = GetType().FullName;
        }

        public int? CreatorRosterAccountId { get; set; }

        public string UserName { get; set; } = string.Empty;

        public bool ReceiveWelcomeMessage { get; set; } = true;

        public bool IsEmailValidated { get; set; }

        public string CurrentValidation { get; set; } = string.Empty;

        public string PasswordHash { get; set; } = string.Empty;

        public string SecurityStamp { get; set; } = string.Empty;

        /// <summary>
        /// Falls back to UserName only when both names are blank. With FirstName "Ann" and no
        /// LastName, the result is "Ann " with a trailing space.
        /// </summary>
        public string ConsumerNameFL => string.IsNullOrWhiteSpace(Profile.FirstName) && string.IsNullOrWhiteSpace(Profile.LastName) ? UserName : Profile.FirstName + " " + Profile.LastName;

        /// <summary>
        /// Same rule in last-first order: LastName "Lee" with no FirstName gives "Lee, ".
        /// </summary>
        public string ConsumerNameLF => string.IsNullOrWhiteSpace(Profile.FirstName) && string.IsNullOrWhiteSpace(Profile.LastName) ? UserName : Profile.LastName + ", " + Profile.FirstName;

        public IEnumerable<ExternalLogin> ExternalLogins { get; set; } = new List<ExternalLogin>();

        public ConsumerProfile Profile { get; set; } = new ConsumerProfile();

        public IEnumerable<RecentlyViewedListing> RecentlyViewedListings { get; set; } = new List<RecentlyViewedListing>();
        
        /// <summary>
        /// Owners is computed, so it is kept out of JSON, and the setter discards any value it is
        /// given.
        /// </summary>
        [JsonIgnore]
        public override IEnumerable<int> Owners
        {
            get
            {
                // RosterAccountId 42 yields {42}. A null Profile or a null id yields an empty
                // array.
                if (Profile?.RosterAccountId != null)
                {
                    return new[] {Profile.RosterAccountId.Value};
                }
                return new int[0];
            }
            set
            {
            }
        }

        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.AppendLine(base.ToString());
            sb.AppendLine($"{nameof(Id)}: {Id}");
            sb.AppendLine($"{nameof(Guid)}: {Guid}");
            sb.AppendLine($"UserName: {UserName}");
            sb.AppendLine($"{nameof(Profile)}: {Profile}");
            return sb.ToString();
        }
    }
}
