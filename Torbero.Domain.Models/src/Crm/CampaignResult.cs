/*
 * Pairs campaigns with a total. Data defaults to an empty array, not null.
 */
using System;
using System.Collections.Generic;

namespace Torbero.Domain.Models.Crm
{
    public class CampaignResult
    {
        public long Total { get; set; }

        public IEnumerable<Campaign> Data { get; set; } = Array.Empty<Campaign>();
    }
}
