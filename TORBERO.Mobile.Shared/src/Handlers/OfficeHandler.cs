/*
 * Holds office search results and two caches of CompatAccount keyed by office id: one for detail
 * lookups and one for offices seen in searches. Loading a search fills the list and the search
 * cache together. GetSearchOffice checks the search cache first and otherwise calls
 * GetDetailOffice, which checks the detail cache before asking the API, so a miss in both fills
 * both. The AddDetailOffice and AddSearchOffice overloads let callers seed either cache,
 * overwriting any entry with the same id.
 */
namespace TORBERO.Mobile.Shared.Handlers
{
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using TORBERO.Mobile.Shared.Models;
    using Torbero.Domain.Models.Roster;

    internal class OfficeHandler
    {
        internal List<CompatAccount> SearchOffices { get; private set; }

        /// <summary>
        /// Detail entries are never refreshed once stored; only Clear or an AddDetailOffice call
        /// replaces them.
        /// </summary>
        private readonly Dictionary<int, CompatAccount> _detailOffices;
        private readonly Dictionary<int, CompatAccount> _searchOffices;
        private readonly DataManager _dataManager;

        internal OfficeHandler(DataManager dataManager)
        {
            this.SearchOffices = new List<CompatAccount>();
            _detailOffices = new Dictionary<int, CompatAccount>();
            _searchOffices = new Dictionary<int, CompatAccount>();
            _dataManager = dataManager;
        }

        internal void LoadSearchResult(IEnumerable<OfficeFound> offices)
        {
            // Clearing before the null check means a null input leaves no stale results in the
            // list.
            this.SearchOffices.Clear();

            if (offices == null)
            {
                return;
            }

            foreach (OfficeFound office in offices)
            {
                // The same CompatAccount instance goes into both the list and the search cache, so
                // changes to one are seen through the other.
                CompatAccount compatFoundOffice = new CompatAccount(office.Office);

                this.SearchOffices.Add(compatFoundOffice);
                AddSearchOffice(compatFoundOffice);
            }
        }

        internal CompatAccount GetSearchResultOfficeAt(int position)
        {
            // Only the upper bound is checked: with 3 offices, position 3 returns null.
            if (position >= this.SearchOffices.Count)
            {
                return null;
            }

            return this.SearchOffices[position];
        }

        internal int SearchResultCount => this.SearchOffices.Count;

        internal async Task<CompatAccount> GetDetailOffice(int id)
        {
            // A cache hit returns without any API call, even if the account has since changed
            // remotely.
            if (_detailOffices.TryGetValue(id, out CompatAccount office))
            {
                return office;
            }

            Account account = await _dataManager.ApiHandler.GetAccount(id);

            // A null result is not cached, so the next call for this id tries the API again.
            if (account == null)
            {
                return null;
            }

            CompatAccount compatAccount = new CompatAccount(account);

            _detailOffices[id] = compatAccount;

            return compatAccount;
        }
        internal async Task<CompatAccount> GetSearchOffice(int id)
        {
            if (_searchOffices.TryGetValue(id, out CompatAccount office))
            {
                return office;
            }

            // A miss here falls through to the detail cache and then the API, and the result is
            // then stored in both caches.
            CompatAccount result = await GetDetailOffice(id);

            if (result == null)
            {
                return null;
            }

            _searchOffices[id] = result;

            return result;
        }

        internal void AddDetailOffice(Office office)
        {
            if (office == null)
            {
                return;
            }

            _detailOffices[office.Id] = new CompatAccount(office);
        }

        internal void AddDetailOffice(CompatAccount office)
        {
            if (office == null)
            {
                return;
            }

            _detailOffices[office.Id] = office;
        }

        internal void AddSearchOffice(Office office)
        {
            if (office == null)
            {
                return;
            }

            _searchOffices[office.Id] = new CompatAccount(office);
        }

        internal void AddSearchOffice(CompatAccount office)
        {
            if (office == null)
            {
                return;
            }

            _searchOffices[office.Id] = office;
        }
        /// <summary>
        /// The SearchOffices list is kept, although both lookup caches are emptied.
        /// </summary>
        internal void Clear()
        {
            _detailOffices.Clear();
            _searchOffices.Clear();
        }
    }
}
