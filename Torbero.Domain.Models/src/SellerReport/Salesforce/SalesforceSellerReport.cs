/*
 * Holds a report's identity, owner and listing, a delivery switch, a nullable sent timestamp, an
 * email status and dated action counts.
 */
using System;
using System.Collections.Generic;
using Torbero.Domain.Models.Crm;

namespace Torbero.Domain.Models.SellerReport.Salesforce
{
    public class SalesforceSellerReport
    {
        private string _autoDeliveryOption = "Off";

        public Guid Id { get; set; }
        public int OwnerId { get; set; }
        public int ListingId { get; set; }

        public string AutoDeliveryOption
        {
            get { return string.Equals(_autoDeliveryOption, "On") ? _autoDeliveryOption : "Off"; }
            set
            {
                // Any casing of "On" is stored as "On" and every other value, null included, as
                // "Off", so the getter only returns those two.
                if (string.Equals(value, "On", StringComparison.InvariantCultureIgnoreCase))
                    _autoDeliveryOption = "On";
                else
                    _autoDeliveryOption = "Off";
            }
        }

        public long? SentTimeStamp { get; set; }
        public EmailStatus Status { get; set; }
        public List<SellerReportEntry> ReportEntries { get; set; }
    }
}
