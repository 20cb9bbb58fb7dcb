/*
 * SellerReport carries a report's identity, owner, listing, optional list, sent timestamp and
 * highlight figures, with the same On/Off delivery normalization as the Salesforce model;
 * SellerReportTrends pairs listing and favorite view counts with a date.
 */
using System;
using Torbero.Domain.Models.Contracts;

namespace Torbero.Domain.Models.SellerReport
{
    public class SellerReport : IUnique
    {
        private string _autoDeliveryOption = "Off";

        public Guid Id { get; set; }
        public int OwnerId { get; set; }
        public int ListingId { get; set; }
        public Guid? ListId { get; set; }

        public string AutoDeliveryOption
        {
            get { return string.Equals(_autoDeliveryOption, "On") ? _autoDeliveryOption : "Off"; }
            set
            {
                // Case-insensitive "On" maps to "On"; anything else, including null, maps to
                // "Off".
                if (string.Equals(value, "On", StringComparison.InvariantCultureIgnoreCase))
                    _autoDeliveryOption = "On";
                else
                    _autoDeliveryOption = "Off";
            }
        }

        public long? SentTimeStamp { get; set; }
        public SellerReportHighlight highlights { get; set; }
    }

	public class SellerReportTrends
	{
		public int ListingViews { get; set; }
		public int FavoriteViews { get; set; }
		public DateTime Date { get; set; }
	}
}
