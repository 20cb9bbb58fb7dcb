/*
 * Describes a campaign email as an authorization resource keyed by Guid with int owners. It holds
 * the subject, schedule and send times, template, status, sharing scope, performance counts and
 * categories, and derives the owner list from the single OwnerId. Two nested types give categories
 * an ordering and carry per-response counts.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Newtonsoft.Json;

namespace Torbero.Domain.Models.Crm
{
    public class Email : Authorization.Resource<Guid, int>
    {
        /// <summary>
        /// These private tokens are exposed only through the static read-only properties below.
        /// </summary>
        private const string CategorySearchFieldToken = "__=";
        private const string SubjectSearchFieldToken = "__";

        /// <summary>
        /// GetType() reads the runtime type, so a CrmEmail instance records CrmEmail's full name,
        /// not Email's.
        /// </summary>
        public Email()
        {
            ResourceTypeName = GetType().FullName;
        }

        public static string CategorySearchField => CategorySearchFieldToken;

        public static string SubjectSearchField => SubjectSearchFieldToken;


        public Guid? CampaignId { get; set; }

        public string CampaignName { get; set; }

        public string Subject { get; set; }

        /// <summary>
        /// Nullable long times, null when not scheduled or sent.
        /// </summary>
        public long? DateScheduled { get; set; }

        public long? DateSent { get; set; }

        public EmailTemplate Template { get; set; }

        public string TemplateInlined { get; set; }

        public EmailStatus Status { get; set; }

        public SharingScope Scope { get; set; }

        /// <summary>
        /// Follows Status on every read; nothing is stored.
        /// </summary>
        public string StatusDescription => Status.ToString();

        /// <summary>
        /// Inside Email, EmailPerformance names the nested class below, not the namespace-level
        /// EmailPerformance.
        /// </summary>
        public EmailPerformance[] Performance { get; set; }

        public CampaignType CampaignType { get; set; }

        public long? DateSequenced { get; set; }

        [Obsolete]
        public string Owner { get; set; }

        public int? OwnerId { get; set; }

        public string Description { get; set; }

        public string PreviewUrl { get; set; }

        public IEnumerable<Category> Categories { get; set; }

        public string ErrorCondition { get; set; }

        public int ErrorCount { get; set; }

        public long? Updated { get; set; }

        /// <summary>
        /// Kept out of JSON. The getter wraps OwnerId in a one-element array or returns an empty
        /// one; the setter discards what it is given, so owners can only change through OwnerId.
        /// </summary>
        [JsonIgnore]
        public override IEnumerable<int> Owners
        {
            get => OwnerId.HasValue ? new[] {OwnerId.Value} : new int[0];
            set { }
        }

        public override string ToString()
        {
            var builder = new StringBuilder();
            builder.AppendLine(base.ToString());
            builder.AppendLine($"{nameof(CampaignId)}:{CampaignId}");
            builder.AppendLine($"Description: {Description}");
            builder.AppendLine($"Subject: {Subject}");
            builder.AppendLine($"{nameof(OwnerId)}: {OwnerId}");
            builder.AppendLine($"{nameof(Status)}: {Status}");
            return builder.ToString();
        }

        /// <summary>
        /// Orders categories by Name using ordinal comparison, then by Id when the names are equal;
        /// a null argument returns -1.
        /// </summary>
        public class Category : IComparable
        {
            public string Id { get; set; }

            public string Name { get; set; }

            public int CompareTo(object obj)
            {
                var other = obj as Category;
                // For names "A" and "B" the first comparison is negative and is returned; for two
                // named "A", the Ids decide.
                return obj is null ? -1 : string.CompareOrdinal(Name, other?.Name) != 0 ? string.CompareOrdinal(Name, other?.Name)
                : string.CompareOrdinal(Id, other?.Id);
            }
        }

        /// <summary>
        /// Response type and count; Name is Type's text.
        /// </summary>
        public class EmailPerformance
        {
            public ResponseType Type { get; set; }

            public string Name => Type.ToString();

            public int Count { get; set; }
        }
    }
}
