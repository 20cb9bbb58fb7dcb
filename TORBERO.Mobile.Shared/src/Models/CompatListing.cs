/*
 * Turns a domain real-estate listing into a display-ready object for the mobile app. The
 * constructor reads the listing once and fills every property, mostly with preformatted strings,
 * through private Initialize helpers. Most of those helpers use null-conditional access with
 * fallbacks such as empty text, null or -1. The summary-line helpers read the already computed
 * LotSizeAcres property, so acreage must be assigned before them. Nested comparer classes, handed
 * out by static factory methods, sort listings by price, list date, status, bedrooms, living area,
 * lot size or open house date, and break ties between equal present values by Id.
 */
using Torbero.Domain.Models.RealEstate;
using RealEstate = Torbero.Domain.Models.RealEstate;
using System;
using System.Collections.Generic;
using System.Linq;
using Torbero.Utility;
using Newtonsoft.Json;
using System.Net.Http;
using System.Net.Http.Headers;

namespace TORBERO.Mobile.Shared.Models
{
    /// <summary>
    /// Natural order is by Id alone. Every comparer below falls back to it when both keys are
    /// present and equal, so sorts of listings with equal keys come out in a repeatable order.
    /// </summary>
    public class CompatListing : IComparable
    {
        /// <summary>
        /// Icon state parsed from the listing's IconKey. Status sorting compares these numeric
        /// values, so the sort order follows the declared numbers and not any grouping of names:
        /// for example, SoldWithContingent (34) sorts after ActiveUnderContract (30).
        /// </summary>
        public enum Status
        {

            Unknown = 0,
            Active = 1,
            ActiveFavorite = 2,
            ActiveTour = 3,
            Cancelled = 4,
            CancelledFavorite = 5,
            Expired = 6,
            ExpiredFavorite = 7,
            New = 8,
            NewFavorite = 9,
            NewTour = 10,
            Offmarket = 11,
            OffmarketFavorite = 12,
            OpenHouse = 13,
            OpenHouseNew = 14,
            OpenHouseFavorite = 15,
            OpenHouseTour = 16,
            Pending = 17,
            PendingFavorite = 18,
            PendingTour = 19,
            Sold = 20,
            SoldFavorite = 21,
            SoldTour = 22,
            /// <summary>
            /// ActiveShow and NewShow are aliases with the same values as Active and New. Parsing
            /// either name yields the same value, and status sorting treats them as equal to it.
            /// </summary>
            ActiveShow = Active,
            NewShow = New,
            ActiveWithContingencyShow = 23,
            ActiveContingentShow = 24,
            NewContingentShow = 25,
            NewWithContingentShow = 26,
            ChangeShow = 27,
            ChangeContingentShow = 28,
            ChangeWithContingentShow = 29,
            ActiveUnderContract = 30,
            ActiveWithContingencyUnderContract = 31,
            ActiveContingentUnderContract = 32,
            SoldContingent = 33,
            SoldWithContingent = 34
        }


        // some values that we want to control
        public bool IsFavorite { get; set; }
        public bool NewOnMarket { get; set; }
        public bool HasOpenHouse { get; set; }
        /// <summary>
        /// Plain field starting at false. The constructor never sets it, so it changes only when
        /// other code assigns it.
        /// </summary>
        public bool IsOutdated = false;

        // primitive types
        public int Id { get; set; }
        public int ShortCode { get; set; }
        public int? Beds { get; set; }
        public int? CommunityId { get; set; }
        public decimal? Baths { get; set; }
        public int? LivingSqFt { get; set; }
        public long? LotSize { get; set; }
        public decimal? LotSizeAcres { get; set; }


        // primitive type strings
        public string AddressFull { get; set; }
        public string AddressShort { get; set; }
        public string Courtesy { get; set; }
        public string DaysOnMarket { get; set; }
        public string DaysOnMarketHtml { get; set; }
        public string Disclaimer { get; set; }
        public string GeneralInfo { get; set; }
        public string IdLine { get; set; }
        public string StatusText { get; set; }
        public string MainPhotoUrl { get; set; }
        public string MlsCourtesy { get; set; }
        public string MlsDisclaimer { get; set; }
        public string MlsIconUrl { get; set; }
        public string MlsId { get; set; }
        /// <summary>
        /// Get-only, like VirtualOpenHouse and VirtualOPDuration. It can be assigned only in the
        /// constructor, from the listing's first showing, and is read-only afterward.
        /// </summary>
        public string OpenHouseInfo { get; }
        public string VirtualOpenHouse { get; }
        public string VirtualOPDuration { get; }
        public string OPDescription { get; set; }
        public string Price { get; set; }
        public string PublicRemarks { get; set; }
        public string PrivateRemarks { get; set; }
        public string PropertyHistory { get; set; }
        public string Schools { get; set; }
        public string ShowingInstructions { get; set; }
        public string SummaryLine { get; set; }
        public string SummaryLineHtml { get; set; }
        public string Title { get; set; }
        public Status StatusIcon { get; set; }

        // complex types (sans strings) - can't process these
        public DateTime? ListDate { get; set; }
        public DateTimeOffset? OpenHouseDate { get; set; }
        public CompatAccount ListingAgent { get; set; }
        public LatLong Location { get; set; }
        public List<Media> Gallery { get; set; }
        public List<string> FeatureCategoryNames { get; set; }
        public List<string> FeatureCategoryInformation { get; set; }

        /// <summary>
        /// Computes every value up front, so later reads do no formatting work. Most assignments
        /// use null-conditional access, with -1 standing in for a missing Id or ShortCode.
        /// </summary>
        public CompatListing(RealEstate.Listing listing)
        {
            // True whenever the listing carries any Favorite object, whatever that object
            // contains.
            IsFavorite = listing?.Favorite != null;
            NewOnMarket = listing.NewOnMarket;
            // Comparing with true turns the nullable result into false when Showings is null.
            HasOpenHouse = listing?.Showings?.Any() == true;
            Id = listing?.Id ?? -1;
            ShortCode = listing?.ShortCode ?? -1;
            Beds = listing?.Beds;
            CommunityId = listing?.CommunityId;
            Baths = listing?.Baths;
            LivingSqFt = listing?.Sqft;
            LotSize = listing?.LotSize;
            // An explicit Acreage wins. Otherwise square feet are converted at 43,560 per acre and
            // rounded to two places: a LotSize of 87,120 gives 2.00. A missing LotSize gives 0, so
            // LotSizeAcres is never null, and the summary lines drop the acres part only when it
            // is zero.
            LotSizeAcres = listing?.Acreage ?? Math.Round((decimal)LotSize.GetValueOrDefault() / 43560, 2);
            AddressFull = InitializeAddress(listing);
            AddressShort = InitializeAddress(listing, true);
            Courtesy = $"Listing courtesy of {listing.CourtesyOf}";
            // A value of 12 gives "12 Days on Market". A missing count gives empty text rather
            // than a label with no number.
            DaysOnMarket = listing?.DaysOnMarket is null ? string.Empty : $"{listing.DaysOnMarket} Days on Market";
            DaysOnMarketHtml = listing?.DaysOnMarket is null ? string.Empty : $"<b>{listing.DaysOnMarket}</b> Days on Market";
            Disclaimer = "Some Example Realty offices are independently owned and operated. Equal Housing Opportunity";
            GeneralInfo = InitializeGeneralInfo(listing);
            IdLine = InitializeIdLine(listing);
            StatusText = listing?.StatusName;
            MainPhotoUrl = listing?.MainPhoto?.Target?.AbsoluteUri;
            MlsCourtesy = $"Listing courtesy of {listing?.Mls?.Name}";
            // Trim strips the stray space left when the MLS name or its disclaimer is missing. If
            // both are missing, the result is empty.
            MlsDisclaimer = $"{listing?.Mls?.Name} {listing?.Mls?.Disclaimer}".Trim();
            MlsIconUrl = listing?.Mls?.Icon?.Target?.AbsoluteUri ?? string.Empty;
            MlsId = listing?.MlsListingId ?? string.Empty;
            // Each open-house helper reads the first showing on its own, so all four strings
            // describe the same showing.
            OpenHouseInfo = InitializeOpenHouseInfo(listing);
            VirtualOpenHouse = InitializeVirtualOpenHouseLink(listing);
            OPDescription = InitializeOpenHouseDescription(listing);
            VirtualOPDuration = InitializeOpenHouseDuration(listing);
            // C0 formats as currency in the current culture with no decimals: 425000 gives
            // "$425,000" under en-US. The price comparers parse this text back, so this format and
            // the sorting culture must stay in step.
            Price = listing is null ? string.Empty : $"{listing.Price:C0}";
            // Replace makes a single pass, so four spaces become two and three spaces become two
            // rather than one.
            PublicRemarks = listing?.PublicRemarks?.Replace("  ", " ")?.Trim();
            PrivateRemarks = listing?.PrivateRemarks;
            PropertyHistory = InitializePropertyHistory(listing);
            Schools = InitializeSchools(listing);
            ShowingInstructions = listing?.ShowingInstructions;
            // Must run after LotSizeAcres is assigned, because both summary helpers read that
            // property instead of the listing.
            SummaryLine = InitializeSummaryLine(listing);
            SummaryLineHtml = InitializeSummaryLineHtml(listing);
            Title = listing?.Title;
            StatusIcon = InitializeStatusIcon(listing);
            ListDate = listing?.ListDate;
            // Comes from the same first showing as the open-house strings, and is the key for the
            // open house date sorts.
            OpenHouseDate = listing?.Showings?.FirstOrDefault()?.Date;
            ListingAgent = listing?.PrimaryAccount is null ? null : new CompatAccount(listing.PrimaryAccount);
            Location = InitializeLocation(listing);
            Gallery = InitializeGallery(listing);
            FeatureCategoryNames = InitializeFeatureCategoryNames(listing);
            FeatureCategoryInformation = InitializeFeatureCategoryInformation(listing);
        }

        /// <summary>
        /// The full form is the street, a newline, then city, state and zip, with missing parts
        /// left out. The short form is the street only. A hidden or missing address becomes the
        /// literal "Undisclosed Address" in both forms.
        /// </summary>
        private string InitializeAddress(RealEstate.Listing listing, bool isShort = false)
        {
            // Now we always get the address but we don't always want to show it. This only happens for residential
            // listings. We should update this to be compatible with multiple use types
            bool showAddress = listing?.ShowAddress == null || listing.ShowAddress != 0;
            if (listing?.Address == null || !showAddress)
            {
                return "Undisclosed Address";
            }

            // A null street becomes empty text, so the short form of a streetless address is "".
            string address = listing.Address.Street ?? "";

            if (!isShort)
            {
                address += "\n";
                // Worked case: an empty City, State "TX" and Zip "75001" fall to the next branch
                // and give "Street\nTX 75001". With both City and State empty, only the zip
                // follows the newline.
                if (string.IsNullOrEmpty(listing.Address.City) && string.IsNullOrEmpty(listing.Address.State))
                {
                    address += listing.Address.Zip;
                }
                else if (string.IsNullOrEmpty(listing.Address.City))
                {
                    address += listing.Address.State + " " + listing.Address.Zip;
                }
                else if (string.IsNullOrEmpty(listing.Address.State))
                {
                    address += listing.Address.City + " " + listing.Address.Zip;
                }
                else
                {
                    address += $"{listing.Address.City}, {listing.Address.State} {listing.Address.Zip}";
                }
            }

            return address;
        }

        /// <summary>
        /// Returns null when there is no listing or its Location is not valid. Otherwise it copies
        /// the coordinates, reading the nullable values only after IsValid has passed.
        /// </summary>
        private LatLong InitializeLocation(RealEstate.Listing listing)
        {
            if (listing != null)
                if (listing.Location.IsValid)
                    return new LatLong() { Latitude = listing.Location.Latitude.Value, Longitude = listing.Location.Longitude.Value };
            return null;
        }

        private string InitializeIdLine(RealEstate.Listing listing)
        {
            // A null MlsListingId leaves just "MLS# ".
            string idLine = listing == null ? string.Empty : "MLS# " + listing.MlsListingId;

            // The short code part is appended only when a short code is present, as in "MLS# 123 |
            // TORBERO# 456".
            if (listing.ShortCode != null)
            {
                idLine += $" | TORBERO# {listing.ShortCode}";
            }

            return idLine;
        }

        /// <summary>
        /// Returns null, not an empty list, when there are no feature categories. Otherwise it
        /// holds one name per category in source order, matching FeatureCategoryInformation by
        /// index.
        /// </summary>
        private List<string> InitializeFeatureCategoryNames(RealEstate.Listing listing)
        {
            List<string> names = null;
            if(listing?.Features?.FeatureCategories is null)
            {
                return null;
            }
            if (listing?.Features?.FeatureCategories != null)
            {
                names = new List<string>();
                for (int i = 0; i < listing.Features.FeatureCategories.Count; ++i)
                {
                    names.Add(listing.Features.FeatureCategories[i].Name);
                }
            }

            return names;
        }

        /// <summary>
        /// Produces one text block per category, aligned by index with FeatureCategoryNames. Unlike
        /// that list, it returns an empty list rather than null when there are no categories.
        /// </summary>
        private List<string> InitializeFeatureCategoryInformation(RealEstate.Listing listing)
        {
            List<string> info = new List<string>();
            if (listing?.Features?.FeatureCategories != null)
            {
                for (int i = 0; i < listing.Features.FeatureCategories.Count; ++i)
                {
                    string builder = string.Empty;
                    for (int j = 0; j < listing.Features.FeatureCategories[i].FeatureGroups.Count; ++j)
                    {
                        FeatureGroup group = listing.Features.FeatureCategories[i].FeatureGroups[j];
                        // Groups are joined by newlines, with none before the first group.
                        if (j > 0)
                        {
                            builder += "\n";
                        }

                        // Architecture groups are rendered inline with commas: a group "Style"
                        // holding "Ranch" and "Modern" gives " Style: Ranch, Modern".
                        if (listing.Features.FeatureCategories[i].Name.Equals("Architecture"))
                        {
                            builder += " " + group.Name + ":";

                            for (int k = 0; k < group.Features.Count; ++k)
                            {
                                if (k > 0)
                                {
                                    builder += ",";
                                }

                                builder += " " + group.Features[k].Name;
                            }
                        }
                        else
                        {
                            // Other categories put the group name on its own line, then each
                            // feature as an indented bullet: " Heating\n  - Forced Air\n  - Gas".
                            builder += " " + group.Name;
                            builder = group.Features.Aggregate(builder, (current, feature) => current + "\n  - " + feature.Name);
                        }
                    }

                    info.Add(builder);
                }
            }

            return info;
        }
        /// <summary>
        /// Builds a multi-line block in which every line starts with a space. It returns empty text
        /// when there is no listing.
        /// </summary>
        private string InitializeGeneralInfo(RealEstate.Listing listing)
        {
            if (listing is null)
            {
                return string.Empty;
            }
            string builder = string.Empty;

            // Four property types get friendly labels. Any other type prints its own text form.
            switch (listing.PropertyType)
            {
                case PropertyType.SingleFamilyHome:
                    builder += " Property Type: Single family home";
                    break;
                case PropertyType.CondoOrTownhouse:
                    builder += " Property Type: Condo/Townhouse";
                    break;
                case PropertyType.BusinessOpportunity:
                    builder += " Property Type: Business Opportunity";
                    break;
                case PropertyType.FarmAndRanch:
                    builder += " Property Type: Farm and ranch";
                    break;
                default:
                    builder += $" Property Type: {listing.PropertyType}";
                    break;
            }

            builder += $"\n Bedrooms: {listing.Beds}";
            // G29 drops trailing zeros from a decimal, so 2.50 prints as "2.5". N0 adds group
            // separators with no decimals, so 12000 prints as "12,000". A null value leaves the
            // label with nothing after it.
            builder += $"\n Bathrooms: {listing.Baths:G29}";
            builder += $"\n SqFt: {listing.Sqft:N0}";

            // The lot line is left out only for condos and townhouses.
            if (listing.PropertyType != PropertyType.CondoOrTownhouse)
            {
                builder += $"\n Lot SqFt: {listing.LotSize:N0}";
            }

            builder += "\n County: " + listing.Address?.County;
            builder += $"\n Year Built: {listing.YearBuilt}";

            // The HOA line appears only when dues are positive. Zero and null dues are both
            // skipped.
            if (listing.HoaInfo != null && listing.HoaInfo.Dues > 0)
            {
                builder += $"\n HOA Dues: {listing.HoaInfo.Dues:G29}";
            }

            if (listing.OfferReviewDate.HasValue)
            {
                // The review date uses a two-digit year.
                builder += "\n Offers: Seller will review offers by " + listing.OfferReviewDate.Value.ToString("MM/dd/yy");
            }

            return builder;
        }
        /// <summary>
        /// Describes only the first showing, in the order the listing supplies them, as a "Next
        /// Open House" line and then the start date and time with the end time. It returns empty
        /// text when there are no showings.
        /// </summary>
        private string InitializeOpenHouseInfo(RealEstate.Listing listing)
        {
            if (listing?.Showings is null || listing.Showings.IsNullOrEmpty())
                return string.Empty;
            var openHouse = listing?.Showings?.First();
            // LocalDateTime converts the showing's offset to the device's time zone. The end time
            // is the start plus Duration, and only its clock time is printed.
            var open = openHouse.Date.LocalDateTime;
            var close = open + openHouse.Duration;
                return $"Next Open House\n{open:MM/dd/yyyy h:mm tt} - {close:h:mm tt}";
        }
        private string InitializeOpenHouseDuration(RealEstate.Listing listing)
        {
            if (listing?.Showings is null || listing.Showings.IsNullOrEmpty())
                return string.Empty;
            var openHouse = listing?.Showings?.First();
            var open = openHouse.Date.LocalDateTime;
            var close = open + openHouse.Duration;
            // Same start and end times, but with the weekday name added and no year.
            return $"{open:dddd, MM/dd h:mm tt} - {close:h:mm tt}";
        }
        /// <summary>
        /// Returns empty text when there are no showings, but null when the first showing has no
        /// virtual value. Callers need to treat both as absent.
        /// </summary>
        private string InitializeVirtualOpenHouseLink(RealEstate.Listing listing)
        {
            if (listing?.Showings is null || listing.Showings.IsNullOrEmpty())
                return string.Empty;
            var openHouse = listing?.Showings?.First();
                if (openHouse.Virtual is null)
                    return null;

                return openHouse.Virtual.ToString();

        }
        /// <summary>
        /// Like the virtual link, this gives empty text for no showings but null when the first
        /// showing's description is null or empty.
        /// </summary>
        private string InitializeOpenHouseDescription(RealEstate.Listing listing)
        {
            if (listing?.Showings is null || listing.Showings.IsNullOrEmpty())
                return string.Empty;
            var openHouse = listing?.Showings?.First();
                if (openHouse.Description is null || openHouse.Description.IsNullOrEmpty())
                    return null;

                return openHouse.Description;
        }

        private List<Media> InitializeGallery(RealEstate.Listing listing)
        {
            List<Media> media = new List<Media>();
            if (listing?.Gallery != null)
            {
                // Media whose type resolves to Unknown are dropped, so the gallery only holds
                // displayable items, and it is never null.
                foreach (Media p in listing.Gallery.Select(x => new Media(x)))
                {
                    if (p.Type != Media.MediaType.Unknown)
                    {
                        media.Add(p);
                    }
                }
            }

            return media;
        }

        /// <summary>
        /// Matches the text of IconKey against Status names. Enum.TryParse also accepts numeric
        /// text as the value itself. A null listing or an unmatched name gives Unknown.
        /// </summary>
        private Status InitializeStatusIcon(RealEstate.Listing listing)
        {
            if (listing is null)
            {
                return Status.Unknown;
            }

            if (Enum.TryParse<Status>(listing.IconKey.ToString(), out Status iconStatus))
            {
                return iconStatus;
            }

            return Status.Unknown;
        }

        /// <summary>
        /// Joins the parts with " | ". For 3 beds, 2.5 baths, 1800 sqft and 0.25 acres this gives
        /// "3 Beds | 2.5 Baths | 1800 SqFt | 0.25 Acres". SqFt is not grouped here, unlike
        /// GeneralInfo.
        /// </summary>
        private string InitializeSummaryLine(RealEstate.Listing listing)
        {
            if (listing is null)
            {
                return string.Empty;
            }

            List<string> split = new List<string>
            {
                $"{listing.Beds} Beds",
                $"{listing.Baths:G29} Baths",
                $"{listing.Sqft} SqFt"
            };

            // Reads the property computed in the constructor, so a zero acreage is the only case
            // that is dropped.
            if (LotSizeAcres != 0)
            {
                split.Add($"{LotSizeAcres} Acres");
            }

            return string.Join(" | ", split);
        }

        /// <summary>
        /// HTML twin of the summary line, with each number wrapped in bold tags. The two methods
        /// must be changed together to stay in step.
        /// </summary>
        private string InitializeSummaryLineHtml(RealEstate.Listing listing)
        {
            if (listing is null)
            {
                return string.Empty;
            }

            List<string> split = new List<string>
            {
                $"<b>{listing.Beds}</b> Beds",
                $"<b>{listing.Baths:G29}</b> Baths",
                $"<b>{listing.Sqft}</b> SqFt"
            };

            if (LotSizeAcres != 0)
            {
                split.Add($"<b>{LotSizeAcres}</b> Acres");
            }

            return string.Join(" | ", split);
        }

        /// <summary>
        /// Returns null when there is no school district. Each line is indented two spaces, and a
        /// school line appears only for the levels that are present.
        /// </summary>
        private string InitializeSchools(RealEstate.Listing listing)
        {
            if (listing?.SchoolDistrict is null)
            {
                return null;
            }
            string builder = string.Empty;

            builder += "  School District: " + listing.SchoolDistrict.Name;
            if (listing.SchoolDistrict.ElementarySchool != null)
            {
                builder += "\n  Elementary School: " + listing.SchoolDistrict.ElementarySchool?.Name;
            }

            if (listing.SchoolDistrict.MiddleSchool != null)
            {
                builder += "\n  Middle School: " + listing.SchoolDistrict.MiddleSchool?.Name;
            }

            if (listing.SchoolDistrict.HighSchool != null)
            {
                builder += "\n  High School: " + listing.SchoolDistrict.HighSchool?.Name;
            }

            return builder;
        }
        /// <summary>
        /// Writes one line per activity in list order, each ending in a newline, such as "
        /// MM/dd/yyyy - $350,000". An empty activity list gives empty text, while a missing list
        /// gives null.
        /// </summary>
        private string InitializePropertyHistory(RealEstate.Listing listing)
        {
            if (listing?.ListingActivity is null)
            {
                return null;
            }

            string builder = string.Empty;
            foreach (ListingActivityEvent activity in listing.ListingActivity)
            {
                builder += $"  {activity.Date:MM/dd/yyyy} - {activity.Price:C0}\n";
            }

            return builder;
        }

        /// <summary>
        /// Orders by Id only. The argument is cast directly, so it must be a CompatListing.
        /// </summary>
        public int CompareTo(object obj)
        {
            CompatListing other = (CompatListing)obj;
            return Id.CompareTo(other.Id);
        }

        /// <summary>
        /// Listings without a price sort first. Otherwise the formatted Price text is parsed back
        /// with currency rules in the current culture, so "$425,000" becomes 425000.
        /// </summary>
        private class SortPriceAscendingHelper : IComparer<CompatListing>
        {
            public int Compare(CompatListing x, CompatListing y)
            {
                if (string.IsNullOrEmpty(x.Price) && string.IsNullOrEmpty(y.Price))
                {
                    return 0;
                }
                else if (string.IsNullOrEmpty(x.Price))
                {
                    return -1;
                }
                else if (string.IsNullOrEmpty(y.Price))
                {
                    return 1;
                }

                double xPrice = double.Parse(x.Price, System.Globalization.NumberStyles.Currency);
                double yPrice = double.Parse(y.Price, System.Globalization.NumberStyles.Currency);

                int ret = xPrice.CompareTo(yPrice);
                if (ret == 0)
                {
                    // Equal prices fall back to Id order.
                    return x.CompareTo(y);
                }
                else
                {
                    return ret;
                }
            }
        }

        // Default comparer for Price type.
        public static IComparer<CompatListing> SortPriceAscending()
        {
            return new SortPriceAscendingHelper();
        }

        // Another comparer for Price type.
        private class SortPriceDescendingHelper : IComparer<CompatListing>
        {
            public int Compare(CompatListing x, CompatListing y)
            {
                if (string.IsNullOrEmpty(x.Price) && string.IsNullOrEmpty(y.Price))
                {
                    return 0;
                }
                else if (string.IsNullOrEmpty(x.Price))
                {
                    // Missing prices go last here, the reverse of the ascending comparer.
                    return 1;
                }
                else if (string.IsNullOrEmpty(y.Price))
                {
                    return -1;
                }

                double xPrice = double.Parse(x.Price, System.Globalization.NumberStyles.Currency);
                double yPrice = double.Parse(y.Price, System.Globalization.NumberStyles.Currency);

                // Negating reverses the price order, but the Id tiebreak below stays ascending.
                int ret = xPrice.CompareTo(yPrice) * -1;
                if (ret == 0)
                {
                    return x.CompareTo(y);
                }
                else
                {
                    return ret;
                }
            }
        }

        /// <summary>
        /// Each factory returns a new instance. The helpers hold no state, so instances are
        /// interchangeable.
        /// </summary>
        public static IComparer<CompatListing> SortPriceDescending()
        {
            return new SortPriceDescendingHelper();
        }

        /// <summary>
        /// Listings with no list date sort first.
        /// </summary>
        private class SortListDateAscendingHelper : IComparer<CompatListing>
        {
            public int Compare(CompatListing x, CompatListing y)
            {
                if (!x.ListDate.HasValue && !y.ListDate.HasValue)
                {
                    return 0;
                }
                else if (!x.ListDate.HasValue)
                {
                    return -1;
                }
                else if (!y.ListDate.HasValue)
                {
                    return 1;
                }

                // DateTime.Compare looks only at ticks and ignores Kind, so local and UTC values
                // are compared as written.
                int ret = DateTime.Compare(x.ListDate.Value, y.ListDate.Value);
                if (ret == 0)
                {
                    return x.CompareTo(y);
                }
                else
                {
                    return ret;
                }
            }
        }

        public static IComparer<CompatListing> SortListDateAscending()
        {
            return new SortListDateAscendingHelper();
        }

        /// <summary>
        /// Missing list dates sort last here.
        /// </summary>
        private class SortListDateDescendingHelper : IComparer<CompatListing>
        {
            public int Compare(CompatListing x, CompatListing y)
            {
                if (!x.ListDate.HasValue && !y.ListDate.HasValue)
                {
                    return 0;
                }
                else if (!x.ListDate.HasValue)
                {
                    return 1;
                }
                else if (!y.ListDate.HasValue)
                {
                    return -1;
                }

                int ret = DateTime.Compare(x.ListDate.Value, y.ListDate.Value) * -1;
                if (ret == 0)
                {
                    return x.CompareTo(y);
                }
                else
                {
                    return ret;
                }
            }
        }

        public static IComparer<CompatListing> SortListDateDescending()
        {
            return new SortListDateDescendingHelper();
        }

        /// <summary>
        /// Compares the numeric values of Status. There is no missing case, because an unparsed
        /// icon is Unknown (0) and sorts first.
        /// </summary>
        private class SortStatusAscendingHelper : IComparer<CompatListing>
        {
            public int Compare(CompatListing x, CompatListing y)
            {
                int ret = x.StatusIcon.CompareTo(y.StatusIcon);
                if (ret == 0)
                {
                    return x.CompareTo(y);
                }
                else
                {
                    return ret;
                }
            }
        }

        public static IComparer<CompatListing> SortStatusAscending()
        {
            return new SortStatusAscendingHelper();
        }

        private class SortStatusDescendingHelper : IComparer<CompatListing>
        {
            public int Compare(CompatListing x, CompatListing y)
            {
                // Negating puts higher status numbers first. Ties still fall back to ascending Id.
                int ret = x.StatusIcon.CompareTo(y.StatusIcon) * -1;
                if (ret == 0)
                {
                    return x.CompareTo(y);
                }
                else
                {
                    return ret;
                }
            }
        }

        public static IComparer<CompatListing> SortStatusDescending()
        {
            return new SortStatusDescendingHelper();
        }

        /// <summary>
        /// Listings with unknown bedroom counts sort first.
        /// </summary>
        private class SortBedroomsAscendingHelper : IComparer<CompatListing>
        {
            public int Compare(CompatListing x, CompatListing y)
            {
                if (!x.Beds.HasValue && !y.Beds.HasValue)
                {
                    return 0;
                }
                else if (!x.Beds.HasValue)
                {
                    return -1;
                }
                else if (!y.Beds.HasValue)
                {
                    return 1;
                }

                int ret = x.Beds.Value.CompareTo(y.Beds.Value);
                if (ret == 0)
                {
                    return x.CompareTo(y);
                }
                else
                {
                    return ret;
                }
            }
        }

        public static IComparer<CompatListing> SortBedroomsAscending()
        {
            return new SortBedroomsAscendingHelper();
        }

        /// <summary>
        /// Unknown bedroom counts sort last here.
        /// </summary>
        private class SortBedroomsDescendingHelper : IComparer<CompatListing>
        {
            public int Compare(CompatListing x, CompatListing y)
            {
                if (!x.Beds.HasValue && !y.Beds.HasValue)
                {
                    return 0;
                }
                else if (!x.Beds.HasValue)
                {
                    return 1;
                }
                else if (!y.Beds.HasValue)
                {
                    return -1;
                }

                int ret = x.Beds.Value.CompareTo(y.Beds.Value) * -1;
                if (ret == 0)
                {
                    return x.CompareTo(y);
                }
                else
                {
                    return ret;
                }
            }
        }

        public static IComparer<CompatListing> SortBedroomsDescending()
        {
            return new SortBedroomsDescendingHelper();
        }

        /// <summary>
        /// Listings with no living area sort first.
        /// </summary>
        private class SortLivingSqFtAscendingHelper : IComparer<CompatListing>
        {
            public int Compare(CompatListing x, CompatListing y)
            {
                if (!x.LivingSqFt.HasValue && !y.LivingSqFt.HasValue)
                {
                    return 0;
                }
                else if (!x.LivingSqFt.HasValue)
                {
                    return -1;
                }
                else if (!y.LivingSqFt.HasValue)
                {
                    return 1;
                }

                int ret = x.LivingSqFt.Value.CompareTo(y.LivingSqFt.Value);
                if (ret == 0)
                {
                    return x.CompareTo(y);
                }
                else
                {
                    return ret;
                }
            }
        }

        public static IComparer<CompatListing> SortLivingSqFtAscending()
        {
            return new SortLivingSqFtAscendingHelper();
        }

        /// <summary>
        /// Listings with no living area sort last here.
        /// </summary>
        private class SortLivingSqFtDescendingHelper : IComparer<CompatListing>
        {
            public int Compare(CompatListing x, CompatListing y)
            {
                if (!x.LivingSqFt.HasValue && !y.LivingSqFt.HasValue)
                {
                    return 0;
                }
                else if (!x.LivingSqFt.HasValue)
                {
                    return 1;
                }
                else if (!y.LivingSqFt.HasValue)
                {
                    return -1;
                }

                int ret = x.LivingSqFt.Value.CompareTo(y.LivingSqFt.Value) * -1;
                if (ret == 0)
                {
                    return x.CompareTo(y);
                }
                else
                {
                    return ret;
                }
            }
        }

        public static IComparer<CompatListing> SortLivingSqFtDescending()
        {
            return new SortLivingSqFtDescendingHelper();
        }

        /// <summary>
        /// Compares raw lot square feet, not acreage. A listing that has only Acreage and no
        /// LotSize counts as missing and sorts first.
        /// </summary>
        private class SortLotSizeAscendingHelper : IComparer<CompatListing>
        {
            public int Compare(CompatListing x, CompatListing y)
            {
                if (!x.LotSize.HasValue && !y.LotSize.HasValue)
                {
                    return 0;
                }
                if (!x.LotSize.HasValue)
                {
                    return -1;
                }
                if (!y.LotSize.HasValue)
                {
                    return 1;
                }

                int ret = x.LotSize.Value.CompareTo(y.LotSize.Value);
                if (ret == 0)
                {
                    return x.CompareTo(y);
                }
                else
                {
                    return ret;
                }
            }
        }

        public static IComparer<CompatListing> SortLotSizeAscending()
        {
            return new SortLotSizeAscendingHelper();
        }

        /// <summary>
        /// Missing lot sizes sort last here.
        /// </summary>
        private class SortLotSizeDescendingHelper : IComparer<CompatListing>
        {
            public int Compare(CompatListing x, CompatListing y)
            {
                if (!x.LotSize.HasValue && !y.LotSize.HasValue)
                {
                    return 0;
                }
                if (!x.LotSize.HasValue)
                {
                    return 1;
                }
                if (!y.LotSize.HasValue)
                {
                    return -1;
                }

                int ret = x.LotSize.Value.CompareTo(y.LotSize.Value) * -1;
                if (ret == 0)
                {
                    return x.CompareTo(y);
                }
                else
                {
                    return ret;
                }
            }
        }

        public static IComparer<CompatListing> SortLotSizeDescending()
        {
            return new SortLotSizeDescendingHelper();
        }

        /// <summary>
        /// Listings with no showing sort first. DateTimeOffset.Compare compares actual instants, so
        /// showings recorded with different offsets order by real time.
        /// </summary>
        private class SortOpenHouseDateAscendingHelper : IComparer<CompatListing>
        {
            public int Compare(CompatListing x, CompatListing y)
            {
                if (!x.OpenHouseDate.HasValue && !y.OpenHouseDate.HasValue)
                {
                    return 0;
                }
                else if (!x.OpenHouseDate.HasValue)
                {
                    return -1;
                }
                else if (!y.OpenHouseDate.HasValue)
                {
                    return 1;
                }

                int ret = DateTimeOffset.Compare(x.OpenHouseDate.Value, y.OpenHouseDate.Value);
                if (ret == 0)
                {
                    return x.CompareTo(y);
                }
                else
                {
                    return ret;
                }
            }
        }

        public static IComparer<CompatListing> SortOpenHouseDateAscending()
        {
            return new SortOpenHouseDateAscendingHelper();
        }

        /// <summary>
        /// Listings with no showing sort last here, and later showings come first.
        /// </summary>
        private class SortOpenHouseDateDescendingHelper : IComparer<CompatListing>
        {
            public int Compare(CompatListing x, CompatListing y)
            {
                if (!x.OpenHouseDate.HasValue && !y.OpenHouseDate.HasValue)
                {
                    return 0;
                }
                else if (!x.OpenHouseDate.HasValue)
                {
                    return 1;
                }
                else if (!y.OpenHouseDate.HasValue)
                {
                    return -1;
                }

                int ret = DateTimeOffset.Compare(x.OpenHouseDate.Value, y.OpenHouseDate.Value) * -1;
                if (ret == 0)
                {
                    return x.CompareTo(y);
                }
                else
                {
                    return ret;
                }
            }
        }

        public static IComparer<CompatListing> SortOpenHouseDateDescending()
        {
            return new SortOpenHouseDateDescendingHelper();
        }

    }
}
