/*
 * Drives the first-run personalization step. The user searches agents for suggestions, and
 * SetAgentBranding loads the chosen agent by Id and stores it as the branding account. A failed
 * lookup is reported through ApiResponse with a retry dialog instead of an exception. The skip
 * dialog is built once, and the login check and log properties read the shared
 * PropertyTrackerHandler.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using TORBERO.Mobile.Shared.Handlers;
using TORBERO.Mobile.Shared.Interfaces;
using TORBERO.Mobile.Shared.Models;

namespace TORBERO.Mobile.Shared.Controllers
{
    public class FirstRunController : IFirstRunController, ILogger
    {
        readonly DataManager _dataManager;

        public bool IsLoggedInPropertyTracker => _dataManager.PropertyTrackerHandler?.Token != null;
        /// <summary>
        /// Branding with the customer service account does not count as branded; this assumes
        /// CustomerServiceAccount is set.
        /// </summary>
        public bool IsBranded => _dataManager.BrandingHandler.BrandingAccount != null && _dataManager.BrandingHandler.BrandingAccount.Id != _dataManager.BrandingHandler.CustomerServiceAccount.Id;

        /// <summary>
        /// This is set once in the constructor and not reassigned anywhere in this class.
        /// </summary>
        public DialogMessage SkipDialog { get; private set; }

        public IDictionary<string, string> LogProperties
        {
            get
            {
                var properties = new Dictionary<string, string>();
                if (IsLoggedInPropertyTracker && _dataManager.PropertyTrackerHandler.Profile != null)
                {
                    properties.Add("User Id", _dataManager.PropertyTrackerHandler.Profile.RosterAccountId.ToString());
                }
                return properties;
            }
        }

        internal FirstRunController(DataManager dataManager)
        {
            _dataManager = dataManager;
            SkipDialog = new DialogMessage() { Title = "Skip", Message = "Skip personalization?" };
        }

        /// <summary>
        /// The result wraps the lookup in a new CompatAccount, so the stored branding is a fresh
        /// object each time. ListingController.ShareText compares the branding account by
        /// reference, so this object gets the subdomain link even when its Id matches the customer
        /// service account.
        /// </summary>
        public async Task<ApiResponse> SetAgentBranding(int agentId)
        {
            var response = new ApiResponse();
            var agent = await _dataManager.ApiHandler.GetAccount(agentId);
            if (agent == null)
            {
                response.Succeeded = false;
                response.DialogMessage = new DialogMessage() 
                {
                    Title = "Loading Agent Error",
                    Message = "Please check your connection and try loading agent again."
                };
                return response;
            }

            // Branding changes only after the agent loads successfully; on failure the current
            // branding is kept.
            _dataManager.BrandingHandler.BrandingAccount = new CompatAccount(agent);

            response.Succeeded = true;
            return response;
        }

        /// <summary>
        /// This only passes the search on to PersistentSearchHandler, so results for null or empty
        /// text depend entirely on that handler.
        /// </summary>
        public async Task<SuggestionHandler> GetAgentSuggestions(string search)
        {
            return await _dataManager.PersistentSearchHandler.GetAgentSuggestions(search);
        }
    }
}
