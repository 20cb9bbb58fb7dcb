using Torbero.Domain.Models.Attributes;
using Torbero.Domain.Models.Geography;
using Torbero.Domain.Models.RealEstate.Media;
using Torbero.Domain.Models.Roster;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Torbero.Domain.Models.RealEstate
{
    /// <summary>
    /// Represent an individual real estate listing
    /// </summary>
    public class Listing : Authorization.Resource<int, int>, Contracts.IIdentifiable
    {
        /// <summary>
        /// Backing store for the lot size in square feet. It is null whenever the value set was
        /// missing, zero or negative.
        /// </summary>
        private long? _lotSize;
        /// <summary>
        /// Backing store for the acreage. The setters keep it null unless the value set is greater
        /// than zero.
        /// </summary>
        private decimal? _acreage = null;
        /// <summary>
        /// Number of decimal places used when Acreage is rounded, whether the value was stored or
        /// derived from LotSize.
        /// </summary>
        private const int _acrageDecimals = 2;

        /// <summary>
        /// The list price.
        /// </summary>
        public int? Price { get; set; } = default(int?);

        /// <summary>
        /// Title of the listing
        /// </summary>
        /// <value></value>
        public string MlsListingId { get; set; } = default(string);

        /// <summary>
        /// Gets or sets the short code for the listing.
        /// </summary>
        /// <value>The short code.</value>
        public int? ShortCode { get; set; } = default(int?);

        /// <summary>
        /// Number of bedrooms.
        /// </summary>
        public int? Beds { get; set; } = default(int?);

        /// <summary>
        /// Number of baths. Fractional counts indicate half baths.
        /// </summary>
        public decimal? Baths { get; set; } = default(decimal?);

        /// <summary>
        /// Gets or sets the address.
        /// </summary>
        /// <value>The address.</value>
        public Address Address { get; set; } = default(Address);

        /// <summary>
        /// Status identifier
        /// </summary>
        /// <value></value>
        [JsonConverter(typeof(StringEnumConverter))]
        public ListingStatus Status { get; set; } = default(ListingStatus);

        /// <summary>
        /// Status name.
        /// </summary>
        public string StatusName { get; set; } = default(string);

        /// <summary>
        /// Property Type identifier
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public PropertyType PropertyType { get; set; } = default(PropertyType);

        /// <summary>
        /// Square footage.
        /// </summary>
        public int? Sqft { get; set; } = default(int?);

        /// <summary>
        /// Lot size, in square feet.
        /// </summary>
        public long? LotSize
        {
            // An explicit lot size wins. Otherwise it is derived from acreage at 43,560 square
            // feet per acre, so 1.5 acres gives 65,340. Null when neither is positive.
            get
            {
                // This is a little convoluted, but KISS and don't expose anything we can't take action on
                if (_lotSize.HasValue && _lotSize.Value > 0)
                    return _lotSize.Value;
                else if (_acreage.HasValue && _acreage.Value > 0)
                    return Convert.ToInt64(_acreage.Value * 43560);
                else
                    return default(long?);
            }
            // Zero, negative and null all clear the stored value. A later read can then fall back
            // to the value derived from acreage.
            set { _lotSize = value > 0 ? value : null; }
        }

        /// <summary>
        /// Gets or sets the value of whether or not to show the map. 
        /// 0 Do Not Display, No Restriction; 
        /// 1 Do Not Display, Auto-Select on Web; 
        /// 2 Do Not Display, Directed by Seller; 
        /// 3 Do Not Display, Directed by Listing Broker; 
        /// 4 Do Not Display, Signed Property Advertising Agreement Outstanding/Pending; 
        /// 5 Display, No Restriction
        /// </summary>
        /// <value>-1,0,1,2,3,4</value>
        public int? ShowMap { get; set; } = default(int?);

        /// <summary>
        /// Gets or sets the value of whether or not to show the address. 0 No, 1 Yes
        /// </summary>
        /// <value>0, 1</value>
        public int? ShowAddress { get; set; } = default(int?);

        /// <summary>
        /// Acreage.
        /// </summary>
        public decimal? Acreage
        {
            // A stored acreage wins and is rounded to two places. Otherwise it is derived from the
            // lot size, so 21,780 sq ft gives 0.50. Null when neither is positive.
            get
            {
                // This is a little convoluted, but KISS and don't expose anything we can't take action on
                if (_acreage.HasValue && _acreage.Value > 0)
                    return Math.Round(_acreage.Value, _acrageDecimals);
                else if (_lotSize.HasValue && _lotSize.Value > 0)
                    return Math.Round(Convert.ToDecimal(_lotSize.Value) / 43560.0m, _acrageDecimals);
                else
                    return default(decimal?);
            }

            // Zero, negative and null all clear the stored value, the same way LotSize does.
            set { _acreage = value > 0 ? value : null; }
        }

        /// <summary>
        /// Gets a value indicating whether [bank owned]. Don't forget to wrap in a 1=.
        /// </summary>
        /// <value><c>true</c> if [bank owned]; otherwise, <c>false</c>.</value>
        public bool BankOwned { get; set; }

        /// <summary>
        /// Gets or sets the identifier of the community
        /// </summary>
        public int? CommunityId { get; set; } = default(int?);

        /// <summary>
        /// Gets or sets the courtesy of agent.
        /// </summary>
        /// <value>The courtesy of.</value>
        public string CourtesyOf { get; set; }

        /// <summary>
        /// Gets or sets the number of cumulative days on market.
        /// </summary>
        /// <value>The cdom.</value>
        public int? CDom { get; set; } = default(int?);

        /// <summary>
        /// Gets the cumulative days on market.
        /// </summary>
        /// <value>The cumulative days on market.</value>
        public int? CumulativeDaysOnMarket
        {
            // When the status is active and UpdateDate is set, whole days since that date are
            // added to the stored CDom. For example, CDom 30 last updated 5 days ago reads as 35.
            // With no CDom, or with no UpdateDate on an active listing, this falls back to
            // DaysOnMarket, which may also be null.
            get
            {
                // The nested if/else pairs the else with the inner if, so a null CDom falls
                // through to DaysOnMarket.
                if (CDom != default(int?))
                    if (Status == ListingStatus.Active)
                        return UpdateDate.HasValue ? CDom.Value + (DateTime.Today - UpdateDate.Value.Date).Days : DaysOnMarket;
                    else
                        return CDom;
                else
                    return DaysOnMarket;
            }
            // The empty private setter lets deserializers see a settable member while incoming
            // values are discarded. The value is always computed.
            private set { }
        }

        /// <summary>
        /// Gets or sets the number of days on market.
        /// </summary>
        /// <value>The dom.</value>
        public int? Dom { get; set; } = default(int?);

        /// <summary>
        /// Gets the days on market.
        /// </summary>
        /// <value>The days on market.</value>
        public int? DaysOnMarket
        {
            // Active listings add the days elapsed since UpdateDate's date to Dom. An active
            // listing with no UpdateDate yields null. Other statuses return the stored Dom
            // unchanged.
            get
            {
                // A null Dom always yields null, whatever the status.
                if (Dom != default(int?))
                    if (Status == ListingStatus.Active)
                        return UpdateDate.HasValue ? Dom + (DateTime.Today - UpdateDate.Value.Date).Days : default(int?);
                    else
                        return Dom;
                else
                    return default(int?);
            }
            // Incoming values are ignored; the getter is the only source.
            private set { }
        }

        /// <summary>
        /// Gets or sets the year built.
        /// </summary>
        /// <value>The year built.</value>
        public short? YearBuilt { get; set; } = default(short?);

        /// <summary>
        /// Gets or sets a value indicating whether [garage].
        /// </summary>
        /// <value><c>true</c> if [garage]; otherwise, <c>false</c>.</value>
        public bool? Garage { get; set; } = default(bool?);

        /// <summary>
        /// Gets or sets the garage spaces.
        /// </summary>
        /// <value>The garage spaces.</value>
        public short? GarageSpaces { get; set; } = default(short?);

        /// <summary>
        /// Gets or sets the fireplaces.
        /// </summary>
        /// <value>The fireplaces.</value>
        public int? Fireplaces { get; set; } = default(int?);

        /// <summary>
        /// Gets or sets the parking spaces.
        /// </summary>
        /// <value>The parking spaces.</value>
        public short? ParkingSpaces { get; set; } = default(short?);

        /// <summary>
        /// Gets or sets the public remarks.
        /// </summary>
        /// <value>The public remarks.</value>
        public string PublicRemarks { get; set; } = default(string);

        /// <summary>
        /// Gets or sets the private remarks.
        /// </summary>
        /// <value>The private remarks.</value>
        [Private]
        public string PrivateRemarks { get; set; } = default(string);

        /// <summary>
        /// Gets or sets the showing instructions.
        /// </summary>
        /// <value>The showing instructions.</value>
        [Private]
        public string ShowingInstructions { get; set; } = default(string);

        /// <summary>
        /// Multiple listing info payload.
        /// </summary>
        public MultipleListingServiceInfo Mls { get; set; } = default(MultipleListingServiceInfo);

        /// <summary>
        /// Gets or sets the HOA information
        /// </summary>
        public HoaData HoaInfo { get; set; } = default(HoaData);

        /// <summary>
        /// Gets or sets the features.
        /// </summary>
        /// <value>The features.</value>
        public ListingFeatures Features { get; set; } = default(ListingFeatures);

        /// <summary>
        /// Gets or sets the showings.
        /// </summary>
        /// <value>The showings.</value>
        public IEnumerable<OpenHouse> Showings { get; set; } = default(IEnumerable<OpenHouse>);

        /// <summary>
        /// Gets or sets the open house count.
        /// </summary>
        /// <value>The open house count.</value>
        public int? OpenHouseCount { get; set; } = default(int?);

        /// <summary>
        /// Gets or sets the location.
        /// </summary>
        /// <value>The location.</value>
        public GeoPoint Location { get; set; } = default(GeoPoint);

        /// <summary>
        /// Gets or sets the main photo.
        /// </summary>
        /// <value>The main photo.</value>
        public ListingPhoto MainPhoto { get; set; } = default(ListingPhoto);

        /// <summary>
        /// Gets or sets the gallery.
        /// </summary>
        /// <value>The gallery.</value>
        public IEnumerable<GalleryMedia> Gallery { get; set; } = default(IEnumerable<GalleryMedia>);

        /// <summary>
        /// The number of media items in the gallery.
        /// </summary>
        public int MediaCount { get; set; } = default(int);

        /// <summary>
        /// Gets or sets the taxes.
        /// </summary>
        /// <value>The taxes.</value>
        public IEnumerable<Tax> Taxes { get; set; } = default(IEnumerable<Tax>);

        /// <summary>
        /// Data surrounding the sale, set only when the listing completes
        /// </summary>
        public SoldData SoldData { get; set; } = default(SoldData);

        /// <summary>
        /// Gets or sets the school district.
        /// </summary>
        /// <value>The school district.</value>
        public SchoolDistrict SchoolDistrict { get; set; } = default(SchoolDistrict);

        /// <summary>
        /// Gets or sets the favorite this listing is associated with.
        /// </summary>
        /// <value>The favorite.</value>
        public Consumer.Favorite Favorite { get; set; } = default(Consumer.Favorite);

        /// <summary>
        /// Date the listing was last verified by the MLS.
        /// </summary>
        public DateTime? LastVerified { get; set; } = default(DateTime?);

        /// <summary>
        /// Date the listing first appeared in the MLS.
        /// </summary>
        public DateTime? ListDate { get; set; } = default(DateTime?);

        /// <summary>
        /// The status and price history of the listing.
        /// </summary>
        public IEnumerable<ListingActivityEvent> ListingActivity { get; set; } = default(IEnumerable<ListingActivityEvent>);

        /// <summary>
        /// An array of Url Links to videos and disclosure or other links around the listing
        /// </summary>
        public IEnumerable<ListingLink> Links { get; set; } = default(IEnumerable<ListingLink>);

        /// <summary>
        /// Gets or sets the date/time the listing was last viewed.
        /// </summary>
        /// <value>The view date.</value>
        public DateTime? ViewDate { get; set; } = default(DateTime?);

        /// <summary>
        /// The TORBERO account ids of individual agents mapped to agent identifiers.
        /// </summary>
        public Dictionary<int, AgentIdentification> TorberoAccountIds { get; set; } = default(Dictionary<int, AgentIdentification>);

        /// <summary>
        /// Collection containing the TORBERO accounts that represent the brokers this listing belongs to.
        /// </summary>
        public IEnumerable<Account> TorberoAccounts { get; set; } = default(IEnumerable<Account>);

        /// <summary>
        /// Gets the primary TORBERO account associated with this listings (list agent).
        /// </summary>
        /// <value>
        /// The primary account.
        /// </value>
        public Account PrimaryAccount => TorberoAccounts?.FirstOrDefault();

        /// <summary>
        /// All of the TORBERO security broker ids.
        /// </summary>
        public IEnumerable<int> TorberoSecurityBrokerIds { get; set; } = default(IEnumerable<int>);

        /// <summary>
        /// TORBERO overriden Title of the listing
        /// </summary>
        /// <value></value>
        public string Title { get; set; }

        /// <summary>
        /// Torbero Overriden State.
        /// </summary>
        /// <value></value>
        [JsonConverter(typeof(StringEnumConverter))]
        public OverrideState OverrideState { get; set; } = default(OverrideState);

        /// <summary>
        /// Gets or sets a value indicating whether [new on market].
        /// New on market means this still has a status of active AND either
        /// it has 7 days on the market or the listing date falls in the new OnMarket window.
        /// </summary>
        /// <value><c>true</c> if [new on market]; otherwise, <c>false</c>.</value>
        public bool NewOnMarket
        {
            // Read-only in effect: the setter discards input. The result depends on the clock, so
            // it can change between reads.
            get
            {
                // Only active listings can count as new.
                if (Status != ListingStatus.Active)
                    return false;

                // Seven or fewer cumulative days qualifies, even when ListDate would not.
                if (CumulativeDaysOnMarket.HasValue && CumulativeDaysOnMarket <= 7)
                    return true;

                if (ListDate.HasValue)
                {
                    // The window is measured in UTC, while the days-on-market getters use the
                    // local DateTime.Today.
                    var now = DateTime.UtcNow;

                    // A ListDate in the future does not count. A listing dated exactly seven days
                    // ago has just left the window.
                    if (ListDate.Value <= now && ListDate.Value > now.AddDays(-7.0))
                        return true;
                    else
                        return false;
                }

                // Reached when the listing has no day count within seven days and no ListDate.
                return false;
            }
            // Incoming values are discarded so the serialized flag cannot override the computed
            // one.
            set { }
        }

        /// <summary>
        /// Zip code.
        /// </summary>
        /// <value></value>
        public string Zip { get; set; }

        /// <summary>
        /// Zip code extension, or +4.
        /// </summary>
        /// <value></value>
        public string ZipExt { get; set; }

        /// <summary>
        /// Gets or sets the override icon key.
        /// </summary>
        /// <value>The icon key override type.</value>
        [JsonConverter(typeof(StringEnumConverter))]
        public ListingIconKey? IconKeyOverride { get; set; }

        /// <summary>
        /// Gets or sets the icon key.
        /// </summary>
        /// <value>The icon key.</value>
        [JsonConverter(typeof(StringEnumConverter))]
        public ListingIconKey IconKey
        {
            // Precedence: a non-default override, then the status, then new, then open house, then
            // favorite, then virtual tour. Favorite and tour variants return early, so a favorite
            // listing never gets a tour icon.
            get
            {
                // An override equal to the enum default (0, which names no member) is treated as
                // absent.
                if (IconKeyOverride.HasValue && IconKeyOverride.Value != default(ListingIconKey))
                    return IconKeyOverride.Value;

                ListingIconKey iconKey;

                // Statuses not listed here, including Rented, map to Offmarket.
                switch (Status)
                {
                    case ListingStatus.Active:
                        iconKey = ListingIconKey.Active;
                        break;
                    case ListingStatus.Pending:
                        iconKey = ListingIconKey.Pending;
                        break;
                    case ListingStatus.Rented:
                        iconKey = ListingIconKey.Offmarket;
                        break;
                    case ListingStatus.Sold:
                        iconKey = ListingIconKey.Sold;
                        break;
                    default:
                        iconKey = ListingIconKey.Offmarket;
                        break;
                }

                // This replaces the status icon. It only happens for active listings, since
                // NewOnMarket is false otherwise.
                if (NewOnMarket)
                    iconKey = ListingIconKey.New;

                // Any showing at all, past or future, replaces the status or new icon with an open
                // house icon.
                if (Showings != null && Showings.Any())
                {
                    iconKey = ListingIconKey.OpenHouse;

                    // A listing that is both new and has showings gets the combined icon.
                    if (NewOnMarket)
                        iconKey = ListingIconKey.OpenHouseNew;
                }

                // The comparison is against null, since Favorite is a reference type. OpenHouseNew
                // has no favorite variant and falls through unchanged.
                if (Favorite != default(Consumer.Favorite))
                {
                    switch (iconKey)
                    {
                        case ListingIconKey.Active:
                            return ListingIconKey.ActiveFavorite;
                        case ListingIconKey.Cancelled:
                            return ListingIconKey.CancelledFavorite;
                        case ListingIconKey.Expired:
                            return ListingIconKey.ExpiredFavorite;
                        case ListingIconKey.New:
                            return ListingIconKey.NewFavorite;
                        case ListingIconKey.Offmarket:
                            return ListingIconKey.OffmarketFavorite;
                        case ListingIconKey.OpenHouse:
                            return ListingIconKey.OpenHouseFavorite;
                        case ListingIconKey.Pending:
                            return ListingIconKey.PendingFavorite;
                        case ListingIconKey.Sold:
                            return ListingIconKey.SoldFavorite;
                    }
                }

                // Only plain Active, New, OpenHouse, Pending and Sold icons have tour variants.
                // Others, such as Offmarket and OpenHouseNew, pass through.
                if (this.HasVirtualTour())
                {
                    switch (iconKey)
                    {
                        case ListingIconKey.Active:
                            return ListingIconKey.ActiveTour;
                        case ListingIconKey.New:
                            return ListingIconKey.NewTour;
                        case ListingIconKey.OpenHouse:
                            return ListingIconKey.OpenHouseTour;
                        case ListingIconKey.Pending:
                            return ListingIconKey.PendingTour;
                        case ListingIconKey.Sold:
                            return ListingIconKey.SoldTour;
                    }
                }

                return iconKey;
            }
            // Input is discarded so clients cannot set the computed icon.
            set { }
        }

        /// <summary>
        /// Gets or sets the update date for the listing.
        /// </summary>
        public DateTime? UpdateDate { get; set; } = default(DateTime?);

        /// <summary>
        /// Gets or sets the database added date for the listing.
        /// </summary>
        public DateTime DbAddTime { get; set; } = default(DateTime);

        /// <summary>
        /// Gets or sets the list price.
        /// </summary>
        public int? ListPrice { get; set; } = default(int?);

        /// <summary>
        /// Gets or sets the date the listing goes pending.
        /// </summary>
        /// <value>The pending date.</value>
        public DateTime? PendingDate { get; set; } = default(DateTime?);

        /// <summary>
        /// Gets or sets the date the listing changes to its current status.
        /// </summary>
        /// <value>The current status start date.</value>
        public DateTime? StatusDate { get; set; } = default(DateTime?);

        /// <summary>
        ///  This is when the listing enters Negotiation and Pending status, 
        ///  and the last date possible to dedline to submit offers for the listing. 
        ///  Either a review date or offer deadline increments the negotiation count. 
        ///  The intended audience of this information is anyone submitting an offer on this listing.
        /// </summary>
        public DateTime? OfferReviewDate { get; set; }

        /// <summary>
        /// A collection of TORBERO user account ids that are associated with the listing and can see and 
        /// manage it in various ways.
        /// </summary>
        [JsonIgnore]
        public override IEnumerable<int> Owners
        {
            // The owners are only the first account in TorberoAccounts. PrimaryAccount is null
            // when TorberoAccounts is null or empty, which yields no owners.
            get => PrimaryAccount == null ? new int[0] : new[] { PrimaryAccount.Id };
            // Owners are derived from the accounts, so assignments are ignored.
            set { }
        }

        /// <inheritdoc />
        /// <summary>
        /// Writes the <see cref="T:System.String" /> representation of this instance.
        /// </summary>
        /// <returns>The string representation of this instance.</returns>
        public override string ToString()
        {
            return $"{Id}|{MlsListingId}, {Price} - {this.Address?.Street}, {this.Address?.City}";
        }

        /// <summary>
        /// Creates a new <see cref="T:System.Object" /> that is a copy of the current instance.
        /// </summary>
        /// <returns>A new <see cref="T:System.Object" /> that is a copy of this instance.</returns>
        public Listing Clone()
        {
            // A shallow copy. Collections, Address, Features and other reference members stay
            // shared with the original.
            return this.MemberwiseClone() as Listing;
        }
    }
}
