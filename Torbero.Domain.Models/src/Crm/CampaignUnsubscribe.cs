/*
 * Links a campaign id and a contact id with a date stored as a long.
 */
using System;

namespace Torbero.Domain.Models.Crm
{
    public class CampaignUnsubscribe
    {
        public virtual Guid CampaignId { get; set; }
        public virtual Guid ContactId { get; set; }
        public virtual long Date { get; set; }
    }
}
