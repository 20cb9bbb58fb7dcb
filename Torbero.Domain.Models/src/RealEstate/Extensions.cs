/*
 * Flattens listings into one open-house entry per showing and trims that set to a window around
 * the current time, compares an override record with an update section by section, looks up groups
 * and features in nested feature categories, maps statuses and events to strings, and sets an MLS
 * logo link. The collection-level ToOpenHouseListings sorts entries by date before passing them to
 * TakeCurrentOpenHouses, whose Take calls rely on that order. The change checks share one pattern:
 * a missing side means a change only if the other side has its override flag set, or for links and
 * gallery, any content. No state is kept between calls.
 */
using Torbero.Domain.Models.Attributes;
using Torbero.Domain.Models.RealEstate.Media;
using Torbero.Utility;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using LinkType = Torbero.Domain.Models.RealEstate.Media.LinkType;
using MediaType = Torbero.Domain.Models.RealEstate.Media.MediaType;

namespace Torbero.Domain.Models.RealEstate
{
    public static class Extensions
    {
        /// <summary>
        /// Picks up to limit entries near the current time. When the input has at most limit
        /// entries, the bounds become its own earliest and latest dates, so the final inclusive
        /// filter returns everything. Otherwise it starts from a window one hour before to six
        /// hours after now and widens it by twelve hours on each side per pass until limit entries
        /// fit. Example: now 12:00, limit 3, window 11:00 to 18:00 holding one entry; the next pass
        /// spans 23:00 the day before to 06:00 the next day.
        /// </summary>
        public static IEnumerable<OpenHouseListing> TakeCurrentOpenHouses(this IEnumerable<OpenHouseListing> values, int limit)
        {
            if (values.IsNullOrEmpty())
            {
                return Array.Empty<OpenHouseListing>();
            }

            // Materialized once because the input is read several times below.
            var list = values.ToList();
            var now = DateTimeOffset.UtcNow;
            // The empty check above keeps list non-empty here, so both bounds come from real
            // entries.
            var minDate = list.Select(o => o.Date).Min();
            var maxDate = list.Select(o => o.Date).Max();
            
            if (list.Count() > limit)
            {
                minDate = now.AddHours(-1);
                maxDate = now.AddHours(6);

                // The bounds are exclusive here but inclusive in the final filter; Take keeps the
                // first entries in list order, so the caller's date sorting decides which ones
                // survive.
                var attempt = list.Where(o => o.Date > minDate && o.Date < maxDate).Take(limit).ToList();
                // count stays the number found in the first, narrow window and is the yardstick
                // for the break test below.
                var count = attempt.Count();
                // Because list holds more than limit entries, widening eventually admits limit of
                // them, which ends the loop unless the break fires first.
                while (attempt.Count() < limit)
                {
                    minDate = minDate.AddHours(-12);
                    maxDate = maxDate.AddHours(12);

                    var newAttempt = list.Where(o => o.Date > minDate && o.Date < maxDate).Take(limit).ToList();
                    var newCount = newAttempt.Count();
                    // With the same count, the previous attempt is kept and only the bounds keep
                    // growing.
                    if (newCount != attempt.Count)
                    {
                        // Counts how many of the wider pick still fall in the original
                        // one-hour-before to six-hours-after band; if earlier entries pushed some
                        // of them out of the first limit, the wider pick is dropped and the loop
                        // stops with the previous attempt.
                        var inRangeCount = newAttempt.Take(limit).Where(o => o.Date > now.AddHours(-1) && o.Date < now.AddHours(6)).Count();
                        if (inRangeCount < count)
                        {
                            break;
                        }

                        attempt = newAttempt.ToList();
                    }
                }

                // list now holds at most limit entries.
                list = attempt.Take(limit).ToList();
            }

            // Uses the bounds as they stand after the last pass, inclusive at both ends.
            return list.Where(v => v.Date >= minDate && v.Date <= maxDate).ToList();
        }

        /// <summary>
        /// Flattens every listing into its open-house entries, orders them by date and then by the
        /// address state name, or by the MLS listing id when the address is missing. With no limit,
        /// it returns them all; otherwise it passes the sorted list to TakeCurrentOpenHouses. A
        /// limit of zero or less yields an empty result rather than an error.
        /// </summary>
        public static IEnumerable<OpenHouseListing> ToOpenHouseListings(this IEnumerable<Listing> value, int? limit) 
        {
            if (value == null)
            {
                return Array.Empty<OpenHouseListing>();
            }

            if (limit.HasValue && limit.Value < 1)
            {
                return Array.Empty<OpenHouseListing>();
            }

            var results = new List<OpenHouseListing>();
            foreach (var listing in value)
            {
                // Null listings inside the sequence yield no entries through the single-listing
                // overload.
                var showings = listing.ToOpenHouseListings();
                results.AddRange(showings);
            }

            // Sorting here matters because the window logic takes the first limit entries in list
            // order.
            var open = results.OrderBy(l => l.Date).ThenBy(l => l.Address == null ? l.MlsListingId : l.Address.StateName).ToList();
            if (!limit.HasValue)
            {
                return open;
            }

            return TakeCurrentOpenHouses(open, limit.Value);
        }

        /// <summary>
        /// Builds one entry per showing, in showing date order. Each entry carries the listing's
        /// address and ids plus the showing's date, duration and description. A null listing or one
        /// without showings yields an empty result.
        /// </summary>
        public static IEnumerable<OpenHouseListing> ToOpenHouseListings(this Listing value) 
        {
            if (value == null)
            {
                return Array.Empty<OpenHouseListing>();
            }

            if (value.Showings.IsNullOrEmpty())
            {
                return Array.Empty<OpenHouseListing>();
            }


            // Up to five photos, taken from gallery items of type Photo by ascending Index;
            // Gallery is read without a null check. The same list instance is assigned to every
            // entry built below.
            var photos = value.Gallery.Where(m => m.Type == GalleryType.Photo).OrderBy(m => m.Index).Select(m => m.Photo).Take(5).ToList();
            var listings = new List<OpenHouseListing>();
            foreach (var showing in value.Showings.OrderBy(s => s.Date))
            {
                var listing = new OpenHouseListing
                {
                    Address = value.Address,
                    Date = showing.Date,
                    Duration = showing.Duration,
                    ListingId = value.Id,
                    MlsListingId = value.MlsListingId,
                    Description = showing.Description,
                    Photos = photos
                };

                listings.Add(listing);
            }

            return listings;
        }

        /// <summary>
        /// Calls ClearPrivate on the listing itself and returns that same instance, so the caller's
        /// object is changed.
        /// </summary>
        public static Listing ClearNonPublicValues(this Listing value) 
        {
            if (value == null)
            {
                return null;
            }

            value.ClearPrivate();
            return value;
        }

        /// <summary>
        /// Lazy: Select runs ClearPrivate on each listing only when the result is enumerated, and
        /// again on each further enumeration; null elements come back as null.
        /// </summary>
        public static IEnumerable<Listing> ClearNonPublicValues(this IEnumerable<Listing> value)
        {
            if (value == null)
            {
                return Array.Empty<Listing>();
            }

            return value.Select(v => v.ClearNonPublicValues());
        }

        /// <summary>
        /// Returns true when the listing should be dropped: a null listing, or one whose status is
        /// OffMarket, Rented or Unknown. Every other status returns false.
        /// </summary>
        public static bool Trim(this Listing value)
        {
            if (value == null)
            {
                return true;
            }

            switch (value.Status)
            {
                case ListingStatus.OffMarket:
                case ListingStatus.Rented:
                case ListingStatus.Unknown:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Combines events into one flags value by OR-ing the distinct entries; a null or empty
        /// sequence gives Unknown. Example: PriceChange, PhotoChange, PriceChange reduces to two
        /// distinct values and returns PriceChange | PhotoChange.
        /// </summary>
        public static ListingEvent ToFlagBitField(this IEnumerable<ListingEvent> value)
        {
            if (value == null)
            {
                return ListingEvent.Unknown;
            }

            var list = value.Distinct().ToList();
            if (!list.Any())
            {
                return ListingEvent.Unknown;
            }

            var change = list.First();
            foreach (var e in list)
            {
                // OR-ing a value equal to change would leave it unchanged, so this test cannot
                // alter the result.
                if (e != change)
                {
                    change = change | e;
                }
            }

            return change;
        }

        /// <summary>
        /// Display text for a single event. Any value without a case, including Unknown and any
        /// flag combination that matches no case, gets the generic fallback below.
        /// </summary>
        public static string ToChangeName(this ListingEvent value)
        {
            switch (value)
            {
                case ListingEvent.BrokerChange:
                    return "New Broker";
                case ListingEvent.LocationChange:
                    return "New Location";
                case ListingEvent.NewListing:
                    return "New Listing";
                case ListingEvent.OpenHouseChange:
                    return "Updated Open House";
                case ListingEvent.PhotoChange:
                    return "Updated Photos";
                case ListingEvent.PriceChange:
                    return "New Price";
                case ListingEvent.RemarksChange:
                    return "Updated Remarks";
                case ListingEvent.StatusChange:
                    return "New Status";
                case ListingEvent.TitleChange:
                    return "New Title";
            }

            return "Updated Listing";
        }

        /// <summary>
        /// Delegates entirely to GenericEnum&lt;PropertyType&gt;.IsAll.
        /// </summary>
        public static bool IsAll(this IEnumerable<PropertyType> values)
        {
            return GenericEnum<PropertyType>.IsAll(values);
        }

        /// <summary>
        /// True when the first category named categoryName that has any groups holds a group named
        /// groupName with at least one feature. Names are compared with ==, which is ordinal and
        /// case-sensitive. A null or empty collection returns false before the name checks, so
        /// blank names only throw when there is something to search.
        /// </summary>
        public static bool HasFeatureGroup(this IEnumerable<FeatureCategory> values, string categoryName, string groupName)
        {
            if (values == null)
            {
                return false;
            }

            var list = values.ToList();
            if (!list.Any())
            {
                return false;
            }

            if (string.IsNullOrWhiteSpace(categoryName))
            {
                throw new ArgumentException("empty categoryName", nameof(categoryName));
            }

            if (string.IsNullOrWhiteSpace(groupName))
            {
                throw new ArgumentException("empty groupName", nameof(groupName));
            }

            // Only the first matching category with groups is examined; a later category of the
            // same name is never searched.
            var groups = list.Where(c => c.Name == categoryName && !c.FeatureGroups.IsNullOrEmpty()).Select(c => c.FeatureGroups.ToList()).FirstOrDefault();
            if (groups.IsNullOrEmpty())
            {
                return false;
            }

            return groups.Where(g => g.Name == groupName && !g.Features.IsNullOrEmpty()).Any();
        }

        /// <summary>
        /// Same lookup as HasFeatureGroup, one level deeper: the first matching category, then the
        /// first group of that name with features, then any feature whose name equals featureName.
        /// </summary>
        public static bool HasFeature(this IEnumerable<FeatureCategory> values, string categoryName, string groupName, string featureName)
        {
            if (values == null)
            {
                return false;
            }

            var list = values.ToList();
            if (!list.Any())
            {
                return false;
            }

            if (string.IsNullOrWhiteSpace(categoryName))
            {
                throw new ArgumentException("empty categoryName", nameof(categoryName));
            }

            if (string.IsNullOrWhiteSpace(groupName))
            {
                throw new ArgumentException("empty groupName", nameof(groupName));
            }

            if (string.IsNullOrWhiteSpace(featureName))
            {
                throw new ArgumentException("empty featureName", nameof(featureName));
            }

            var groups = list.Where(c => c.Name == categoryName && !c.FeatureGroups.IsNullOrEmpty()).Select(c => c.FeatureGroups.ToList()).FirstOrDefault();
            if (groups.IsNullOrEmpty())
            {
                return false;
            }

            // Groups with no features are skipped, so a later group of the same name that has
            // features can still match.
            var features = groups.Where(g => g.Name == groupName && !g.Features.IsNullOrEmpty()).Select(g => g.Features.ToList()).FirstOrDefault();
            if (features.IsNullOrEmpty())
            {
                return false;
            }

            return features.Where(f => f.Name == featureName).Any();
        }

        /// <summary>
        /// Returns the name of the first feature in the matched group. It returns null when the
        /// collection is empty or no category or group matches; blank names throw only when the
        /// collection is non-empty.
        /// </summary>
        public static string GetFeatureValue(this IEnumerable<FeatureCategory> values, string categoryName, string groupName)
        {
            if (values == null)
            {
                return null;
            }

            var list = values.ToList();
            if (!list.Any())
            {
                return null;
            }

            if (string.IsNullOrWhiteSpace(categoryName))
            {
                throw new ArgumentException("empty categoryName", nameof(categoryName));
            }

            if (string.IsNullOrWhiteSpace(groupName))
            {
                throw new ArgumentException("empty groupName", nameof(groupName));
            }

            var groups = list.Where(c => c.Name == categoryName && !c.FeatureGroups.IsNullOrEmpty()).Select(c => c.FeatureGroups.ToList()).FirstOrDefault();
            if (groups.IsNullOrEmpty())
            {
                return null;
            }

            var features = groups.Where(g => g.Name == groupName && !g.Features.IsNullOrEmpty()).Select(g => g.Features.ToList()).FirstOrDefault();
            if (features == null)
            {
                return null;
            }

            if (!features.Any())
            {
                return null;
            }

            // The ?. gives null if the first feature element itself is null.
            return features.FirstOrDefault()?.Name;
        }

        /// <summary>
        /// Like GetFeatureValue but returns every feature name of the matched group, in stored
        /// order. It never returns null and gives an empty list whenever nothing matches.
        /// </summary>
        public static List<string> GetFeatureValues(this IEnumerable<FeatureCategory> values, string categoryName, string groupName)
        {
            if (values == null)
            {
                return new List<string>();
            }

            var list = values.ToList();

            if (!list.Any())
            {
                return new List<string>();
            }

            if (string.IsNullOrWhiteSpace(categoryName))
            {
                throw new ArgumentException("empty categoryName", nameof(categoryName));
            }

            if (string.IsNullOrWhiteSpace(groupName))
            {
                throw new ArgumentException("empty groupName", nameof(groupName));
            }

            var groups = list.Where(c => c.Name == categoryName && !c.FeatureGroups.IsNullOrEmpty()).Select(c => c.FeatureGroups.ToList()).FirstOrDefault();
            if (groups.IsNullOrEmpty())
            {
                return new List<string>();
            }

            var features = groups.Where(g => g.Name == groupName && !g.Features.IsNullOrEmpty()).Select(g => g.Features.ToList()).FirstOrDefault();
            return features?.Select(x => x.Name).ToList() ?? new List<string>();
        }

        /// <summary>
        /// A location counts as valid only when both coordinates are present, latitude is above
        /// zero and longitude is below zero. Example: 40.7, -74.0 passes; 0, -74.0 fails on
        /// latitude; 40.7, 2.3 fails on longitude.
        /// </summary>
        public static bool HasValidLocation(this ListingOverride value) 
        {
            if (value == null)
            {
                return false;
            }

            if (!value.LocationLatitude.HasValue)
            {
                return false;
            }

            if (value.LocationLatitude.Value <= 0)
            {
                return false;
            }

            if (!value.LocationLongitude.HasValue)
            {
                return false;
            }

            if (value.LocationLongitude.Value >= 0)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// True when any one of the six section flags is set; null returns false.
        /// </summary>
        public static bool UseOverride(this ListingOverride value)
        {
            if (value == null)
            {
                return false;
            }

            if (value.LocationUseOverride)
            {
                return true;
            }

            if (value.TorberoBrokersUseOverride)
            {
                return true;
            }

            if (value.PublicRemarksUseOverride)
            {
                return true;
            }

            if (value.TitleUseOverride)
            {
                return true;
            }

            if (value.LinksUseOverride)
            {
                return true;
            }

            if (value.GalleryUseOverride)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Reports whether the location section differs between value and update. With one side
        /// null, the other side's LocationUseOverride decides. Otherwise a flipped flag or any
        /// differing coordinate counts; the lifted nullable comparisons treat null against a number
        /// as a difference.
        /// </summary>
        public static bool IsLocationChange(this ListingOverride value, ListingOverride update = null) 
        {
            if (value == null && update == null)
            {
                return false;
            }

            if (value == null)
            {
                return update.LocationUseOverride;
            }

            if (update == null)
            {
                return value.LocationUseOverride;
            }

            if (value.LocationUseOverride != update.LocationUseOverride) 
            {
                return true;
            }

            if (value.LocationLatitude != update.LocationLatitude) 
            {
                return true;
            }

            if (value.LocationLongitude != update.LocationLongitude) 
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Same null handling as IsLocationChange. The text is compared with string.Equals, which
        /// is ordinal, so null against an empty string counts as a change here, unlike the title
        /// checks inside links and gallery items.
        /// </summary>
        public static bool IsPublicRemarksChange(this ListingOverride value, ListingOverride update = null) 
        {
            if (value == null && update == null)
            {
                return false;
            }

            if (value == null)
            {
                return update.PublicRemarksUseOverride;
            }

            if (update == null)
            {
                return value.PublicRemarksUseOverride;
            }

            if (value.PublicRemarksUseOverride != update.PublicRemarksUseOverride) 
            {
                return true;
            }

            return !string.Equals(value.PublicRemarks, update.PublicRemarks);
        }

        /// <summary>
        /// Flag handling matches the other checks. When the flags agree, the agent id lists are
        /// compared through AreEqual, which ignores order.
        /// </summary>
        public static bool IsTorberoBrokerChange(this ListingOverride value, ListingOverride update = null) 
        {
            if (value == null && update == null)
            {
                return false;
            }

            if (value == null)
            {
                return update.TorberoBrokersUseOverride;
            }

            if (update == null)
            {
                return value.TorberoBrokersUseOverride;
            }

            if (value.TorberoBrokersUseOverride != update.TorberoBrokersUseOverride) 
            {
                return true;
            }

            // Broker id lists are dereferenced without a null check, so both sides need non-null
            // TorberoBrokerIds here.
            return !AreEqual(value.TorberoBrokerIds.Select(x => x.AgentId), update.TorberoBrokerIds.Select(x => x.AgentId));
        }

        /// <summary>
        /// Titles are compared with string.Equals: ordinal and case-sensitive, and null differs
        /// from empty.
        /// </summary>
        public static bool IsTitleChange(this ListingOverride value, ListingOverride update = null) 
        {
            if (value == null && update == null) 
            {
                return false;    
            }

            if (value == null)
            {
                return update.TitleUseOverride;
            }

            if (update == null)
            {
                return value.TitleUseOverride;
            }

            if (value.TitleUseOverride != update.TitleUseOverride) 
            {
                return true;
            }

            return !string.Equals(value.Title, update.Title);
        }

        /// <summary>
        /// With one side null, a change is reported if the other side has any links or its flag
        /// set. Otherwise both empty means no change, and one empty means a change. After that,
        /// links are compared pairwise by position, so the same links in a different order count as
        /// a change.
        /// </summary>
        public static bool IsLinkChange(this ListingOverride value, ListingOverride update = null) 
        {
            if (value == null && update == null) 
            {
                return false;    
            }

            if (value == null)
            {
                return !update.Links.IsNullOrEmpty() || update.LinksUseOverride;
            }

            if (update == null)
            {
                return !value.Links.IsNullOrEmpty() || value.LinksUseOverride;
            }

            if (value.LinksUseOverride != update.LinksUseOverride) 
            {
                return true;
            }

            if (value.Links.IsNullOrEmpty() && update.Links.IsNullOrEmpty())
            {
                return false;
            }

            if (value.Links.IsNullOrEmpty())
            {
                return true;
            }

            if (update.Links.IsNullOrEmpty())
            {
                return true;
            }

            var v = value.Links.ToList();
            var u = update.Links.ToList();

            if (v.Count != u.Count)
            {
                return true;
            }

            for (var i = 0; i < v.Count; i++)
            {
                var x = v.ElementAt(i);
                var y = u.ElementAt(i);
                if (x.IsLinkChange(y))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// For one pair of links, a one-sided null, a title change as judged by IsStringChange, or
        /// a type change counts. Document links stop there, so their Url is never compared; other
        /// types also compare Url with !=.
        /// </summary>
        internal static bool IsLinkChange(this ListingLink value, ListingLink update) 
        {
            if (value == null && update == null)
            {
                return false;
            }

            if (value == null || update == null)
            {
                return true;
            }

            if (value.Title.IsStringChange(update.Title))
            {
                return true;
            }

            if (value.Type != update.Type) 
            {
                return true;
            }

            if (value.Type == LinkType.Document) 
            {
                return false;
            }

            if (value.Url != update.Url) 
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Same structure as IsLinkChange, applied to gallery items pairwise by position.
        /// </summary>
        public static bool IsGalleryChange(this ListingOverride value, ListingOverride update = null) 
        {
            if (value == null && update == null) 
            {
                return false;    
            }

            if (value == null)
            {
                return !update.Gallery.IsNullOrEmpty() || update.GalleryUseOverride;
            }

            if (update == null)
            {
                return !value.Gallery.IsNullOrEmpty() || value.GalleryUseOverride;
            }

            if (value.GalleryUseOverride != update.GalleryUseOverride) 
            {
                return true;
            }

            if (value.Gallery.IsNullOrEmpty() && update.Gallery.IsNullOrEmpty())
            {
                return false;
            }

            if (value.Gallery.IsNullOrEmpty())
            {
                return true;
            }

            if (update.Gallery.IsNullOrEmpty())
            {
                return true;
            }

            var v = value.Gallery.ToList();
            var u = update.Gallery.ToList();

            if (v.Count != u.Count)
            {
                return true;
            }

            for (var i = 0; i < v.Count; i++)
            {
                var x = v.ElementAt(i);
                var y = u.ElementAt(i);
                if (x.IsGalleryChange(y))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// For one pair of gallery items, a one-sided null, a title change by IsStringChange, or a
        /// type change counts. Photos stop there, so for them only title and type matter; other
        /// types also compare Matterport and Video with !=.
        /// </summary>
        internal static bool IsGalleryChange(this GalleryMedia value, GalleryMedia update) 
        {
            if (value == null && update == null)
            {
                return false;
            }

            if (value == null || update == null)
            {
                return true;
            }

            if (value.Title.IsStringChange(update.Title))
            {
                return true;
            }

            if (value.Type != update.Type) 
            {
                return true;
            }

            if (value.Type == GalleryType.Photo) 
            {
                return false;
            }

            if (value.Matterport != update.Matterport) 
            {
                return true;
            }

            if (value.Video != update.Video) 
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Null, empty and whitespace-only strings all count as the same blank value. Two non-blank
        /// strings are compared with ordinal, case-sensitive Equals, so "Deck" against "deck", or
        /// "a" against " a", is a change.
        /// </summary>
        internal static bool IsStringChange(this string value, string update) 
        {
            if (string.IsNullOrWhiteSpace(value) && string.IsNullOrWhiteSpace(update))
            {
                return false;
            }

            if (string.IsNullOrWhiteSpace(value))
            {
                return true;
            }

            if (string.IsNullOrWhiteSpace(update))
            {
                return true;
            }
            
            if (value.Equals(update)) 
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Whole days from the sold date's calendar date to DateTime.Today, which is the local
        /// date. It returns null when there is no sold data or date. Example: sold on the 10th with
        /// today the 13th gives 3; a sold date after today gives a negative number.
        /// </summary>
        public static int? ToSoldDays(this Listing value) 
        {
            if (value?.SoldData?.SoldDate != null)
            {
                return (DateTime.Today - value.SoldData.SoldDate.Value.Date).Days;
            }

            return null;
        }

        /// <summary>
        /// Search field key for Active, Pending and Sold; every other status maps to an empty
        /// string, not null.
        /// </summary>
        public static string ToSearchFieldName(this ListingStatus value)
        {
            switch (value)
            {
                case ListingStatus.Active:
                    return "Listing:Status:Active";
                case ListingStatus.Pending:
                    return "Listing:Status:Pending";
                case ListingStatus.Sold:
                    return "Listing:Status:Sold";
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Throws on a null root before checking the listing, so a null root fails even for a null
        /// listing. It sets the icon on the listing's own Mls object and returns the same listing;
        /// a listing without Mls comes back unchanged.
        /// </summary>
        public static Listing SetMlsIcon(this Listing value, Uri iconRootUri) 
        {
            if (iconRootUri == null)
            {
                throw new ArgumentNullException(nameof(iconRootUri));
            }

            if (value == null)
            {
                return null;
            }

            if (value.Mls == null)
            {
                return value;
            }

            value.Mls.SetIcon(iconRootUri);

            return value;
        }

        /// <summary>
        /// Checks in the opposite order from SetMlsIcon: a null value returns null before the root
        /// is validated. An existing icon keeps its title and type, while a new one takes the MLS
        /// name as title. In both cases Target is overwritten with the URI from ToIconUri.
        /// </summary>
        public static MultipleListingServiceInfo SetIcon(this MultipleListingServiceInfo value, Uri iconRootUri) 
        {
            if (value == null)
            {
                return null;
            }

            if (iconRootUri == null)
            {
                throw new ArgumentNullException(nameof(iconRootUri));
            }

            var targetUri = value.ToIconUri(iconRootUri);
            if (value.Icon == null)
            {
                value.Icon = new MediaLink
                {
                    Title = value.Name,
                    Type = MediaType.MlsLogoIcon
                };
            }

            value.Icon.Target = targetUri;

            return value;
        }

        /// <summary>
        /// Order-insensitive comparison of two id lists, where two nulls are equal and one null is
        /// not. Example: [1,2] and [2,1] have equal counts and a union {1,2} of count 2, so they
        /// are equal; [1,2] and [1,3] give a union of three ids, so they differ.
        /// </summary>
        private static bool AreEqual(IEnumerable<int> a, IEnumerable<int> b) 
        {
            if (a == null && b == null)
            {
                return true;
            }

            if (a == null)
            {
                return false;
            }

            if (b == null)
            {
                return false;
            }

            var ax = a.ToList();
            var bx = b.ToList();
            if (ax.Count() != bx.Count())
            {
                return false;
            }

            // Union yields distinct ids, so this compares that distinct count with the raw length
            // of a.
            return ax.Union(bx).Count() == ax.Count();
        }
    }
}
