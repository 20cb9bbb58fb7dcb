/*
 * Passes search-suggestion requests and recent-suggestion updates straight through to the
 * persistent search handler. It also supplies the user id for logging when a token and profile are
 * both present.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using TORBERO.Mobile.Shared.Handlers;
using TORBERO.Mobile.Shared.Interfaces;
using TORBERO.Mobile.Shared.Models;

namespace TORBERO.Mobile.Shared.Controllers
{
    public class PersistentSearchController : IPersistentSearchController, ILogger
    {
        private readonly DataManager _dataManager;
        /// <summary>
        /// Fetched from the handler on every access rather than cached here.
        /// </summary>
        public SuggestionHandler RecentSuggestions => _dataManager.PersistentSearchHandler.RecentSuggestions;

        public IDictionary<string, string> LogProperties 
        { 
            get
            {
                var properties = new Dictionary<string, string>();
                if(_dataManager.PropertyTrackerHandler?.Token != null && _dataManager.PropertyTrackerHandler.Profile != null)
                {
                    properties.Add("User Id", _dataManager.PropertyTrackerHandler.Profile.RosterAccountId.ToString());
                }
                return properties;
            }
        }

        internal PersistentSearchController(DataManager dataManager)
        {
            _dataManager = dataManager;
        }

        /// <summary>
        /// Awaits the handler's result and returns it unchanged; the controller keeps no copy.
        /// </summary>
        public async Task<SuggestionHandler> GetSuggestions(string search)
        {
            return await _dataManager.PersistentSearchHandler.GetSuggestions(search);
        }


        public void AddToRecent(Suggestion suggestion)
        {
            _dataManager.PersistentSearchHandler.AddToRecent(suggestion);
        }
    }
}
