/*
 * Links a campaign to a list by their GUIDs, with a link type, a numeric row id and single-owner
 * data.
 */
using System;
using System.Collections.Generic;
using Torbero.Domain.Models.Authorization;

namespace Torbero.Domain.Models.Crm
{
    public class CampaignList : Resource<long, int>, IOwned
    {
        public override IDictionary<int, IEnumerable<int>> ParentOwners { get; set; } = new Dictionary<int, IEnumerable<int>>();

        /// <summary>
        /// The type name recorded is Contact's, not CampaignList's.
        /// </summary>
        public CampaignList() => ResourceTypeName = typeof(Contact).FullName;

        public long RowId { get; set; }

        public Guid CampaignId { get; set; }

        public Guid ListId { get; set; }

        public CampaignListType Type { get; set; }

        /// <summary>
        /// Id and RowId share one value, so setting either changes both.
        /// </summary>
        public override long Id
        {
            get => RowId;
            set => RowId = value;
        }

        /// <summary>
        /// OwnerId 7 gives [7] and null gives an empty array. Assignments are discarded.
        /// </summary>
        public override IEnumerable<int> Owners
        {
            get => OwnerId == null ? new int[] { } : new[] { (int)OwnerId };
            set { }
        }

        public string ResourceTypeName { get; set; }

        public string Owner { get; set; }

        public int? OwnerId { get; set; }
    }
}
