/*
 * Keeps the current property search results as a sorted list of CompatListing wrappers, plus a
 * cache of detail listings keyed by listing id. LoadSearchResult replaces the list and reapplies
 * the stored sort, so a sort chosen through SetSearchResultSort carries over to later result sets.
 * Callers then read results by position and count. GetDetailListing asks the API first and falls
 * back to the cached copy, flagged as outdated, only when the fetch returns null. Any listing
 * whose status maps to Unknown is logged with its id, and with the account id when a token and
 * profile exist.
 */
namespace TORBERO.Mobile.Shared.Handlers
{
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using TORBERO.Mobile.Shared.Models;
    using TORBERO.Mobile.Shared.Resources;
    using TORBERO.Mobile.Shared.Tools;
    using Torbero.Domain.Models.RealEstate;

    internal class ListingHandler
    {
        internal bool IsSortAscending { get; private set; }

        internal SortType CurrentSort { get; private set; }

        internal List<CompatListing> SearchListings { get; private set; }

        /// <summary>
        /// Filled only by GetDetailListing and emptied only by Clear; it is separate from
        /// SearchListings, so loading new search results leaves cached details in place.
        /// </summary>
        private readonly Dictionary<int, CompatListing> _detailListings;

        private readonly DataManager _dataManager;

        internal ListingHandler(DataManager dataManager)
        {
            this.SearchListings = new List<CompatListing>();
            _detailListings = new Dictionary<int, CompatListing>();
            _dataManager = dataManager;

            // Until SetSearchResultSort is called, results are ordered by price, highest first.
            CurrentSort = SortType.Price;
            IsSortAscending = false;
        }

        /// <summary>
        /// Called for result from PropertySearch
        /// </summary>
        /// <param name="listings">Listings from PropertySearch</param>
        internal void LoadSearchResult(IEnumerable<Listing> listings)
        {
            // Clearing happens before the null check, so a null input leaves an empty list rather
            // than the previous results.
            this.SearchListings.Clear();

            if (listings == null)
            {
                return;
            }

            foreach (Listing listing in listings)
            {
                CompatListing found = new CompatListing(listing);

                this.SearchListings.Add(found);

                // Each Unknown listing is still added to the results; it is only reported to the
                // logger.
                if (found.StatusIcon == CompatListing.Status.Unknown)
                {
                    Dictionary<string, string> param = new Dictionary<string, string>() { { "Listing Id", listing.Id.ToString() } };

                    // The account id is added only when both a token and a profile are present;
                    // without them the log entry carries just the listing id.
                    if (_dataManager.PropertyTrackerHandler?.Token != null && _dataManager.PropertyTrackerHandler.Profile != null)
                    {
                        param.Add("User Id", _dataManager.PropertyTrackerHandler.Profile.RosterAccountId.ToString());
                    }

                    TorberoLogger.Log("Unknown status was used", param);
                }
            }

            // Reapplying the stored sort means new results come back in the order the user last
            // chose.
            SortSearchResult(CurrentSort, IsSortAscending);
        }

        /// <summary>
        /// Because isAscending defaults to false, passing only a sort type gives descending order,
        /// e.g. SetSearchResultSort(SortType.Bedrooms) puts the most bedrooms first; the choice is
        /// stored for later loads.
        /// </summary>
        internal void SetSearchResultSort(SortType sort, bool isAscending = false)
        {
            CurrentSort = sort;
            IsSortAscending = isAscending;

            SortSearchResult(CurrentSort, IsSortAscending);
        }

        /// <summary>
        /// Each SortType picks one of two CompatListing comparers by direction; any other value
        /// reaches default and leaves the list in its current order. List.Sort is not a stable
        /// sort, so listings with equal keys may change relative order.
        /// </summary>
        private void SortSearchResult(SortType sort, bool isAscending)
        {
            switch (sort)
            {
                case SortType.Price:
                    if (isAscending)
                    {
                        this.SearchListings.Sort(CompatListing.SortPriceAscending());
                    }
                    else
                    {
                        this.SearchListings.Sort(CompatListing.SortPriceDescending());
                    }
                    break;

                case SortType.ListDate:
                    if (isAscending)
                    {
                        this.SearchListings.Sort(CompatListing.SortListDateAscending());
                    }
                    else
                    {
                        this.SearchListings.Sort(CompatListing.SortListDateDescending());
                    }
                    break;

                case SortType.Status:
                    if (isAscending)
                    {
                        this.SearchListings.Sort(CompatListing.SortStatusAscending());
                    }
                    else
                    {
                        this.SearchListings.Sort(CompatListing.SortStatusDescending());
                    }
                    break;

                case SortType.Bedrooms:
                    if (isAscending)
                    {
                        this.SearchListings.Sort(CompatListing.SortBedroomsAscending());
                    }
                    else
                    {
                        this.SearchListings.Sort(CompatListing.SortBedroomsDescending());
                    }
                    break;

                case SortType.LivingSqFt:
                    if (isAscending)
                    {
                        this.SearchListings.Sort(CompatListing.SortLivingSqFtAscending());
                    }
                    else
                    {
                        this.SearchListings.Sort(CompatListing.SortLivingSqFtDescending());
                    }
                    break;

                case SortType.LotSize:
                    if (isAscending)
                    {
                        this.SearchListings.Sort(CompatListing.SortLotSizeAscending());
                    }
                    else
                    {
                        this.SearchListings.Sort(CompatListing.SortLotSizeDescending());
                    }
                    break;

                case SortType.OpenHouseDate:
                    if (isAscending)
                    {
                        this.SearchListings.Sort(CompatListing.SortOpenHouseDateAscending());
                    }
                    else
                    {
                        this.SearchListings.Sort(CompatListing.SortOpenHouseDateDescending());
                    }
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Positions at or past the count return null, e.g. with 5 results position 5 gives null. A
        /// negative position is not checked here and reaches the list indexer.
        /// </summary>
        internal CompatListing GetSearchResultListingAt(int position)
        {
            if (position >= this.SearchListings.Count)
            {
                return null;
            }

            return this.SearchListings[position];
        }

        internal int SearchResultCount => this.SearchListings.Count;

        /// <summary>
        /// Get detail listing.
        /// If cache contains listing, it might be outdated.
        /// Contact api to get updated listing.
        /// </summary>
        /// <param name="id">Listing unique id</param>
        internal async Task<CompatListing> GetDetailListing(int id)
        {
            // The token is passed as-is and is null when there is no tracker handler.
            Listing newListing = await _dataManager.ApiHandler.GetListingById(id, _dataManager.PropertyTrackerHandler?.Token);

            // Always check newListing for null, GetListingById can fail due to lost internet connection etc.
            // If listing is null, we might have cached listing available.
            if (newListing == null)
            {
                // On a failed fetch, the cached object itself is flagged as outdated. A later
                // successful fetch replaces the entry with a new object rather than resetting this
                // one.
                if (_detailListings.ContainsKey(id))
                {
                    CompatListing outdatedListing = _detailListings[id];
                    outdatedListing.IsOutdated = true;
                    return outdatedListing;
                }

                return null;
            }

            // Create compatibility listing
            CompatListing compatListing = new CompatListing(newListing);

            // Add new detail listing to cache
            _detailListings[id] = compatListing;

            // Uses the same Unknown-status logging as LoadSearchResult, but only for listings that
            // were fetched successfully.
            if (compatListing.StatusIcon == CompatListing.Status.Unknown)
            {
                Dictionary<string, string> param = new Dictionary<string, string>() { { "Listing Id", newListing.Id.ToString() } };

                if (_dataManager.PropertyTrackerHandler?.Token != null && _dataManager.PropertyTrackerHandler.Profile != null)
                {
                    param.Add("User Id", _dataManager.PropertyTrackerHandler.Profile.RosterAccountId.ToString());
                }

                TorberoLogger.Log("Unknown status was used", param);
            }

            return compatListing;
        }

        /// <summary>
        /// Only the detail cache is emptied; SearchListings and the sort settings stay as they are.
        /// </summary>
        internal void Clear()
        {
            _detailListings.Clear();
        }
    }
}
