/*
 * Log entry pairing a campaign id and a contact Guid string with the time sent.
 */
using System;

namespace Torbero.Domain.Models.Neighborhood
{
    public interface IMarketInsightsSentLog
    {
        int CampaignId { get; set; }
        string ContactGuid { get; set; }
        DateTimeOffset Sent { get; set; }
    }
}
