using System;
using System.Text;
using Newtonsoft.Json;

namespace Torbero.Domain.Models.RealEstate
{
    /// <summary>
    /// Detailed information about a listing. 
    /// </summary>
    public class ListingDetail : MapSearchListing
    {
        /// <summary>
        /// Gets or sets the video tour.
        /// </summary>
        /// <value>The video tour.</value>
        public string VideoTour { get; set; } = default(string);

        /// <summary>
        /// Gets or sets the virtual tour.
        /// </summary>
        /// <value>The virtual tour.</value>
        public string VirtualTour { get; set; } = default(string);

        /// <summary>
        /// Gets or sets the last verified date.
        /// </summary>
        public System.DateTime? LastVerified { get; set; } = default(System.DateTime?);

        /// <summary>
        /// Gets or sets the monthly dues in whole dollar amounts.
        /// </summary>
        /// <value>The HOA dues.</value>
        public decimal? HOADues { get; set; } = default(decimal?);

        /// <summary>
        /// Gets or sets the broker1 torbero identifier.
        /// </summary>
        /// <value>The broker1 torbero identifier.</value>
        public int? TorberoBroker1 { get; set; } = default(int?);

        /// <summary>
        /// Gets or sets the broker team torbero identifier for broker 1.
        /// </summary>
        /// <value>The broker team torbero identifier for Broker 1.</value>
        public int? TorberoBrokerTeamId1 { get; set; } = default(int?);

        /// <summary>
        /// Gets or sets the broker2 torbero identifier.
        /// </summary>
        /// <value>The broker2 torbero identifier.</value>
        public int? TorberoBroker2 { get; set; } = default(int?);

        /// <summary>
        /// Gets or sets the broker team torbero identifier for broker 2.
        /// </summary>
        /// <value>The broker team torbero identifier for Broker 2.</value>
        public int? TorberoBrokerTeamId2 { get; set; } = default(int?);

        /// <summary>
        /// Gets or sets the short code. Legacy value that original front end used.
        /// Don't use this, just use Id, ignore ShortCode.
        /// </summary>
        /// <value>The short code.</value>
        public int? ShortCode { get; set; } = default(int?);

        /// <summary>
        /// Gets or sets the title.
        /// </summary>
        /// <value>The title.</value>
        public string Title { get; set; } = default(string);

        /// <summary>
        /// Gets or sets the features.
        /// </summary>
        /// <value>The features.</value>
        public ListingFeatures Features { get; set; } = default(ListingFeatures);

        /// <summary>
        /// Gets or sets the listing override json value.
        /// </summary>
        /// <value>The override json value.</value>
        public string JsonValue { get; set; } = default(string);

        /// <summary>
        /// Gets or sets whether or not an override exists for this listing.
        /// 1 == yes, 0 == false
        /// </summary>
        /// <value>The has override.</value>
        public int HasOverride { get; set; }

        /// <summary>
        /// Gets or sets the use overrides true of false.
        /// 1 == yes, 0 == false
        /// </summary>
        /// <value>The has override.</value>
        public int UseOverride { get; set; }

        /// <summary>
        /// Gets or sets the public remarks.
        /// </summary>
        /// <value>The public remarks.</value>
        public string PublicRemarks { get; set; } = default(string);

        /// <summary>
        /// Gets or sets the private remarks.
        /// </summary>
        /// <value>The private remarks.</value>
        public string PrivateRemarks { get; set; } = default(string);

        /// <summary>
        /// Gets or sets the showing instructions.
        /// </summary>
        /// <value>The showing instructions.</value>
        public string ShowingInstructions { get; set; } = default(string);

        /// <summary>
        /// Gets or sets the number of items in the listing activity log for this listing.
        /// </summary>
        /// <value>The listing activity count.</value>
        public int ListingActivityCount { get; set; } = default(int);

        /// <summary>
        /// Gets or sets the property taxes
        /// </summary>
        public decimal? PropertyTax { get; set; } = default(decimal?);

        /// <summary>
        /// Gets or sets the courtesy of.
        /// </summary>
        /// <value>
        /// The courtesy of.
        /// </value>
        public string CourtesyOf { get; set; }

        /// <summary>
        /// Gets or sets the identifier of the community
        /// </summary>
        public int? CommunityId { get; set; } = default(int?);

        /// <summary>
        ///  This is when the listing enters Negotiation and Pending status, 
        ///  and the last date possible to dedline to submit offers for the listing.
        /// </summary>
        public DateTime? OfferReviewDate { get; set; }

        /// <inheritdoc />
        /// <summary>
        /// Writes the <see cref="T:System.String" /> representation of this instance.
        /// </summary>
        /// <returns>The string representation of this instance.</returns>
        public override string ToString()
        {
            // base is MapSearchListing, so the Id and MlsListingId lines come before the title.
            var sb = new StringBuilder();
            sb.AppendLine(base.ToString());
            sb.AppendLine("Title: " + Title);
            return sb.ToString();
        }
    }
}
