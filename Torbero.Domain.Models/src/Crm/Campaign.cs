using System;
using System.Collections.Generic;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

using Torbero.Domain.Models.Authorization;
using Torbero.Domain.Models.Contracts;
using Torbero.Utility;

namespace Torbero.Domain.Models.Crm
{
    /// <summary>
    /// Drip campaign owned by at most one user, which selects its recipients through lists or a
    /// single bulk contact selection.
    /// </summary>
    public class Campaign : Resource<Guid, int>, ISharedResource<Guid, int>, IOwned
    {
        #region Search Constants

        // IMPORTANT! Assure that token that is impossible to enter
        // For INPUT.Folder Names, Folder Descriptions are plain text inputs.
        // Hence, must assure there are no collisions with user generated content.
        // Hence, must assure there are no collisions with other, existing search term.
        // This token needs to be recognized by our Search SDK, so we can support searching based on Folder Id
        // Security-wise, we are not concerned because we are validating user has permission to request data in folder. 
        // Do not change token! -->
        private const string CategorySearchFieldToken = "__="; //Do not add removed or change since SPs are not compiling and search is broken

        public static string CategorySearchField => CategorySearchFieldToken;

        #endregion

        private readonly List<List> _inclusionList = new List<List>();

        [Obsolete]
        private readonly List<List> _exclusionList = new List<List>();

        private readonly List<Category> _categories = new List<Category>();
        private readonly List<BulkContacts> _contactsForList = new List<BulkContacts>();

        /// <summary>
        /// Uses the runtime type, so a subclass records its own type name.
        /// </summary>
        public Campaign() => ResourceTypeName = GetType().FullName;

        public string Owner { get; set; }

        public int? OwnerId { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// The setters copy items into a private list instead of replacing it. A null value clears
        /// the list, and the getter never returns null.
        /// </summary>
        public IList<List> InclusionLists
        {
            get => _inclusionList;
            set
            {
                _inclusionList.Clear();

                if (value == null)
                {
                    return;
                }

                _inclusionList.AddRange(value);
            }
        }

        [Obsolete]
        public IList<List> ExclusionLists
        {
            get => _exclusionList;
            set
            {
                _exclusionList.Clear();

                if (value == null)
                {
                    return;
                }

                _exclusionList.AddRange(value);
            }
        }

        /// <summary>
        /// Email here is Contact.Email, the nested type, brought in by the using of this namespace.
        /// </summary>
        public Email FirstEmail { get; set; }

        public Email UpcomingEmail { get; set; }

        public Email RecentlySentEmail { get; set; }

        public CampaignStatus Status { get; set; }

        public string Description { get; set; }

        public SharingScope Scope { get; set; }

        public CampaignType Type { get; set; }

        public IList<Category> Categories
        {
            get => _categories;
            set
            {
                _categories.Clear();

                if (value == null)
                {
                    return;
                }

                _categories.AddRange(value);
            }
        }

        /// <summary>
        /// Holds at most one entry; CampaignExtension throws NotSupportedException when more are
        /// present.
        /// </summary>
        public IList<BulkContacts> ContactsForList
        {
            get => _contactsForList;
            set
            {
                _contactsForList.Clear();

                if (value == null)
                {
                    return;
                }

                _contactsForList.AddRange(value);
            }
        }

        public string PreviewUrl { get; set; }

        #region Sharing, Ownership, Collaboration

        /// <summary>
        /// The owner set is derived from OwnerId and is not serialized; its setter ignores any
        /// assigned value.
        /// </summary>
        [JsonIgnore]
        public override IEnumerable<int> Owners
        {
            // A null OwnerId gives an empty set, not a set holding 0.
            get => OwnerId == null ? new int[] { } : new[] { (int)OwnerId };
            set { }
        }

        #endregion

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();

            sb.AppendLine(base.ToString());

            sb.AppendLine($"{nameof(Id)}: {Id}");
            sb.AppendLine($"{nameof(Type)}: {Type}");
            sb.AppendLine($"{nameof(Name)}: {Name}");
            sb.AppendLine($"{nameof(Scope)}: {Scope}");
            sb.AppendLine($"{nameof(ContactsForList)}: {ContactsForList.ToCommaSeparatedValues()}");

            return sb.ToString();
        }

        /// <summary>
        /// A contact list included in a campaign; ContactsCount is null when the count is unknown.
        /// </summary>
        public class List
        {
            public Guid Id { get; set; }

            public string Name { get; set; }

            public long? ContactsCount { get; set; }

            public ListType Type { get; set; }
        }

        public class Category
        {
            public string Id { get; set; }

            public string Name { get; set; }
        }
    }
}
