/*
 * Holds the agent account being viewed and ties it to branding and property-tracker state reached
 * through a shared DataManager. LoadAccount fills Account from the API, either by alias with a
 * fallback lookup or by numeric id, and the other members read that value, so it should be loaded
 * first. Setting IsMyAgent stores or clears the branding account and then hands the result to the
 * property tracker.
 */
using System.Threading.Tasks;
using TORBERO.Mobile.Shared.Interfaces;
using TORBERO.Mobile.Shared.Models;
using TORBERO.Mobile.Shared.Resources;
using System.Collections.Generic;

namespace TORBERO.Mobile.Shared.Controllers
{
    public class AgentController : IAgentController, ILogger
    {
        readonly DataManager _dataManager;

        public bool IsPropertyTrackerEnabled => _dataManager?.PropertyTrackerHandler?.Token != null;
        public bool IsMyAgent
        {
            // False when either account is missing; otherwise the two Id values decide.
            get { var brandingAccount = _dataManager.BrandingHandler.BrandingAccount; return brandingAccount != null && Account != null && brandingAccount.Id == Account.Id; }
            // The tracker update starts after the branding change, and the setter returns without
            // waiting for it.
            set { if (value) _dataManager.BrandingHandler.BrandingAccount = Account; else _dataManager.BrandingHandler.ClearBrandingAccount(); UpdatePropertyTrackerAccountBranding(); }
        }
        public bool ShowConnectedSwitch => Account.Id != Globals.DefaultId;
        public bool IsDarkMode => _dataManager.PreferenceHandler.IsDarkMode;

        public CompatAccount Account { get; private set; }
        public IDictionary<string, string> LogProperties
        {
            get
            {
                var properties = new Dictionary<string, string>();
                // Each id is added only when its source is present, so the dictionary may be
                // empty.
                if (IsPropertyTrackerEnabled && _dataManager.PropertyTrackerHandler.Profile != null)
                {
                    properties.Add("User Id", _dataManager.PropertyTrackerHandler.Profile.RosterAccountId.ToString());
                }
                if (Account != null)
                {
                    properties.Add("Agent Id", Account.Id.ToString());
                }
                return properties;
            }
        }

        internal AgentController(DataManager dataManager)
        {
            _dataManager = dataManager;
        }

        private async void UpdatePropertyTrackerAccountBranding()
        {
            if (_dataManager.PropertyTrackerHandler != null)
            {
                await _dataManager.PropertyTrackerHandler.UpdateBrandingAccount(_dataManager.BrandingHandler.BrandingAccount);
            }
        }

        public async Task LoadAccount(string alias)
        {
            var webBroker = await _dataManager.ApiHandler.GetAgentByAlias(alias);
            if (webBroker?.Profile != null)
            {
                Account = new CompatAccount(webBroker.Profile);
            }
            else
            {
                Account = null;
            }

            // Reached when the agent lookup gave nothing or no Profile. A second lookup by alias
            // is tried, and Account stays null if that also fails.
            if (Account == null)
            {
                var brokerAccount = await _dataManager.ApiHandler.GetAccount(alias);
                if (brokerAccount != null)
                {
                    Account = new CompatAccount(brokerAccount);
                }
            }
        }

        public async Task LoadAccount(int id)
        {
            var broker = await _dataManager.ApiHandler.GetAccount(id);
            Account = broker == null ? null : new CompatAccount(broker);
        }
    }
}
