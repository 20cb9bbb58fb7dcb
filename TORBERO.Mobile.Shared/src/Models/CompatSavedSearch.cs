/*
 * Wraps a domain SavedSearch, kept in Original, for use by the app. Name, notes and notification
 * settings pass straight through to it, while the price range, summary line and map center are
 * rebuilt from Original.Criteria on every read. A CompatSearchCriteria wrapper is kept alongside,
 * and its setter writes the wrapped criteria back into Original, so both views share one criteria
 * object. Each constructor must assign Original before Criteria, because the Criteria setter
 * writes into Original.
 */
using System.Collections.Generic;
using TORBERO.Mobile.Shared.Tools;
using Torbero.Domain.Models.Consumer;
using Torbero.Domain.Models.Geography;
using Torbero.Domain.Models.Search;
using Newtonsoft.Json;

namespace TORBERO.Mobile.Shared.Models
{
    public class CompatSavedSearch
    {
        #region Notification frequency enum

        /// <summary>
        /// These enum values are positions, not the day counts that SavedSearch stores;
        /// NotificationFrequency translates between the two.
        /// </summary>
        public enum Frequency
        {
            Immediate = 0,
            Daily = 1,
            Weekly = 2,
            Biweekly = 3
        }

        #endregion

        private CompatSearchCriteria _criteria;
        /// <summary>
        /// Upper price that the price range text treats as having no maximum.
        /// </summary>
        private const int MaxPrice = 2100000000;

        #region Methods

        /// <summary>
        /// Null criteria give an empty string, and a range from 0 up to MaxPrice reads "Any Price".
        /// Otherwise both ends go through ToKMB, and the upper end shows "No Max" when it equals
        /// MaxPrice.
        /// </summary>
        private string InitializePriceRange(ListingSearchCriteria criteria)
        {
            if (criteria == null)
                return string.Empty;

            if (criteria.PriceFrom == 0 && criteria.PriceTo == MaxPrice)
                return "Any Price";

            var from = criteria.PriceFrom.ToKMB();
            var to = criteria.PriceTo == MaxPrice ? "No Max" : criteria.PriceTo.ToKMB();
            return from + " - " + to;
        }

        /// <summary>
        /// A filter at 0 shows "Any", and any other value gets a trailing "+". For example,
        /// BedsFrom 3, Baths 2.50 and the rest 0 give "3+ Beds, 2.5+ Baths, Any SqFt, Any Ac.".
        /// With isHtmlSupported, only the values are wrapped in b tags.
        /// </summary>
        private string InitializeSummaryLine(ListingSearchCriteria criteria, bool isHtmlSupported = false)
        {
            if (criteria == null)
                return string.Empty;
            var b = criteria.BedsFrom == 0 ? "Any" : $"{criteria.BedsFrom}+";
            // G29 drops the trailing zeros of the decimal, so 2.50 prints as 2.5.
            var ba = criteria.Baths == 0 ? "Any" : $"{criteria.Baths:G29}+";
            var sf = criteria.SqftFrom == 0 ? "Any" : $"{criteria.SqftFrom}+";
            var ac = criteria.AcresFrom == 0 ? "Any" : $"{criteria.AcresFrom}+";
            var boldStart = isHtmlSupported ? "<b>" : "";
            var boldEnd = isHtmlSupported ? "</b>" : "";
            var builder = new List<string>
            {
                boldStart + b + boldEnd + " Beds",
                boldStart + ba + boldEnd + " Baths",
                boldStart + sf + boldEnd + " SqFt",
                boldStart + ac + boldEnd + " Ac."
            };
            return string.Join(", ", builder);
        }

        /// <summary>
        /// Null criteria give null rather than a 0,0 point, so callers must handle a missing
        /// center.
        /// </summary>
        private LatLong InitializeMapCenterLocation(ListingSearchCriteria criteria)
        {
            if (criteria == null)
                return null;

            return new LatLong
            {
                Latitude = (double) criteria.MapCenterLat,
                Longitude = (double) criteria.MapCenterLng
            };
        }

        #endregion

        #region Properties
        public bool NewEnabled => false;
        public bool ActiveEnabled => Criteria.Active;
        public bool PendingEnabled => Criteria.Pending;
        public bool SoldEnabled => Criteria.Sold;
        /// <summary>
        /// An empty polygon loaded through the CompatSearchCriteria constructor becomes null, so it
        /// does not count here.
        /// </summary>
        public bool IsPolygon => Criteria.Polygon != null;

        public int Id
        {
            get => Original.Id;
            set => Original.Id = value;
        }

        public int MapZoomLevel
        {
            get
            {
                // Returns 0 when the saved search has no criteria.
                return (int?)Original.Criteria?.ZoomLevel ?? 0;
            }
        }

        public bool NotificationEnabled
        {
            get => Original.NotifyEnabled;
            set => Original.NotifyEnabled = value;
        }

        public bool NotificationEmailEnabled
        {
            get => Original.NotifyByEmail;
            set => Original.NotifyByEmail = value;
        }

        public bool NotificationSmsEnabled
        {
            get => Original.NotifyBySms;
            set => Original.NotifyBySms = value;
        }

        public bool NotificationPushNotificationEnabled
        {
            get => Original.NotifyByPushNotification;
            set => Original.NotifyByPushNotification = value;
        }

        public bool MarketInsightsEnabled
        {
            get => Original.MarketInsightsEnabled;
            set => Original.MarketInsightsEnabled = value;
        }

        public Frequency NotificationFrequency
        {
            get
            {
                // Stored 1, 7 and 14 read as Daily, Weekly and Biweekly; 0 and any other stored
                // count read as Immediate.
                switch (Original.NotifyFrequency)
                {
                    case 7:
                        return Frequency.Weekly;
                    case 1:
                        return Frequency.Daily;
                    case 14:
                        return Frequency.Biweekly;
                    default:
                        return Frequency.Immediate;
                }
            }
            set
            {
                switch (value)
                {
                    case Frequency.Biweekly:
                        Original.NotifyFrequency = 14;
                        break;
                    case Frequency.Weekly:
                        Original.NotifyFrequency = 7;
                        break;
                    case Frequency.Daily:
                        Original.NotifyFrequency = 1;
                        break;
                    // Immediate, and any value outside the enum, stores 0.
                    default:
                        Original.NotifyFrequency = 0;
                        break;
                }
            }
        }

        public string Name
        {
            get => Original.Name;
            set => Original.Name = value;
        }

        public string Notes
        {
            get => Original.Notes;
            set => Original.Notes = value;
        }

        /// <summary>
        /// Reads Original.Criteria, which the Criteria setter keeps equal to the wrapper's
        /// criteria.
        /// </summary>
        public string PriceRange => InitializePriceRange(Original.Criteria);

        public string SummaryLine => InitializeSummaryLine(Original.Criteria);

        public string SummaryLineHtml => InitializeSummaryLine(Original.Criteria, true);

        public string Location => Criteria.PolygonPlaceName;

        public string LastAccess => $"Created: {Original.Created}";

        public LatLong MapCenterLocation => InitializeMapCenterLocation(Original.Criteria);

        internal SavedSearch Original { get; }

        public CompatSearchCriteria Criteria
        {
            get => _criteria;
            // value must not be null, since its Original is read before anything is stored;
            // afterwards both Original.Criteria and the wrapper refer to the same domain criteria.
            set
            {
                Original.Criteria = value.Original;
                _criteria = value;
            }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// criteria must not be null; the same instance is adopted, not copied.
        /// </summary>
        public CompatSavedSearch(CompatSearchCriteria criteria)
        {
            Original = new SavedSearch();
            Criteria = criteria;
        }

        public CompatSavedSearch(SavedSearch savedSearch)
        {
            // A null savedSearch becomes an empty SavedSearch, and missing criteria become the
            // defaults of the parameterless CompatSearchCriteria, which the setter then writes
            // into Original.
            Original = savedSearch ?? new SavedSearch();
            Criteria = savedSearch?.Criteria == null ? new CompatSearchCriteria() : new CompatSearchCriteria(savedSearch.Criteria);
        }

        public CompatSavedSearch(CompatSavedSearch compatSavedSearch)
        {
            // The JSON round trip yields a separate SavedSearch, so edits made here do not reach
            // the source; only what Newtonsoft.Json serializes carries over. The source must not
            // be null.
            var json = JsonConvert.SerializeObject(compatSavedSearch.Original);
            Original = JsonConvert.DeserializeObject<SavedSearch>(json);
            Criteria = new CompatSearchCriteria(Original.Criteria);
        }

        /// <summary>
        /// The id goes into a new SavedSearch, and the criteria start at their defaults.
        /// </summary>
        public CompatSavedSearch(int id)
        {
            Original = new SavedSearch();
            Id = id;
            Criteria = new CompatSearchCriteria();
        }
        #endregion
    }
}
