/*
 * Summarizes one campaign for reporting: its identity, description, preview URL, start date, type,
 * last sent email time and a map of response counts.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Torbero.Domain.Models.Crm
{
    public class CampaignPerformance
    {
        public Guid CampaignId { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }

        public string PreviewUrl { get; set; }

        public DateTime StartDate { get; set; }

        public CampaignType Type { get; set; }

        public Dictionary<string, int> Responses { get; set; } // Name Alpha Responses with Count

        public DateTime LastSentEmail { get; set; }
    }
}
