/*
 * Backs the main screen by reading preferences, branding and login state from the shared data
 * manager. It builds the share text and log properties, decides when to offer the personalization
 * dialog, and handles logout and referral branding. A notification controller created on the same
 * data manager is used during logout to wipe stored notifications. Most members are pass-throughs,
 * so their values follow whatever the underlying handlers currently hold.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Torbero.Domain.Models.Roster;
using Torbero.Domain.Models.Search;
using TORBERO.Mobile.Shared.Controllers;
using TORBERO.Mobile.Shared.Interfaces;
using TORBERO.Mobile.Shared.Models;
using TORBERO.Mobile.Shared.Resources;

namespace TORBERO.Mobile.Shared.Controllers
{
    public class MainController : IMainController, ILogger
    {
        /// <summary>
        /// Minimum number of days between two personalization prompts, used by
        /// ShouldShowFirstRunDialog.
        /// </summary>
        private const int DaysToCheckForFirstRun = 7;
        private readonly DataManager _dataManager;
        private readonly INotificationController _notificationController;

        public ScreenType CurrentState
        {
            get => _dataManager.PreferenceHandler.CurrentState;
            set => _dataManager.PreferenceHandler.CurrentState = value;
        }

        public bool IsDarkMode => _dataManager.PreferenceHandler.IsDarkMode;

        public bool IsPropertyTrackerEnabled => _dataManager.PropertyTrackerHandler?.Token != null;

        public bool IsSearchOnStartUp => _dataManager.PreferenceHandler.IsSearchOnStartup;

        public bool IsDevMode => _dataManager.PreferenceHandler.IsDeveloperMode;

        public CompatAccount BrandingAccount => _dataManager.BrandingHandler.BrandingAccount;

        public string UserName => _dataManager.PropertyTrackerHandler?.Name;

        public string UserEmail => _dataManager.PropertyTrackerHandler?.Email;
        public string LaunchMessage
        {
            get
            {
                return _dataManager.HandshakeResponse?.Message;
            }
        }
        public string ShareSubject => "Check out this App!";
        public string ShareText
        {
            get
            {
                var account = _dataManager.BrandingHandler.BrandingAccount;
                var text = string.Empty;

                // A missing branding account and the customer service account both count as
                // unbranded, so the link carries no alias. Any other account appends its Alias to
                // the link path.
                if(account == null || account == _dataManager.BrandingHandler.CustomerServiceAccount)
                {
                    text += "Find Listings near you on the Northwind Realty Mobile App! http://realtyapp.example";
                }
                else
                {
                    text += $"Find Listings near you on the Northwind Realty Mobile App! http://realtyapp.example/{account.Alias}";
                }

                return text;
            }
        }

        public string BuyersGuideLink => "https://assets.realtycontent.example/presentations/buyerPresentation.pdf";

        public string SellersGuideLink => "https://assets.realtycontent.example/presentations/sellerListingPresentation.pdf";

        public string FeedbackLink => "http://realtyappbeta.example/";
        /// <summary>
        /// Reading this property has a side effect: when it returns true, it stamps
        /// LastFirstRunCheck with the current time, so the next read within seven days returns
        /// false. It only fires for users who are logged out or not branded to an agent account.
        /// Math.Abs makes a check date in the future count by its distance too. Example: a last
        /// check eight days ago with no token gives 8 &gt;= 7, stores now and returns true.
        /// </summary>
        public bool ShouldShowFirstRunDialog
        {
            get {
                var lastCheckDate = _dataManager.PreferenceHandler.LastFirstRunCheck;
                var daysSinceLastCheck = Math.Abs((DateTime.Now - lastCheckDate).TotalDays);
                if(IsPropertyTrackerEnabled == false || IsBranded == false)
                {
                    if(daysSinceLastCheck >= DaysToCheckForFirstRun)
                    {
                        _dataManager.PreferenceHandler.LastFirstRunCheck = DateTime.Now;
                        return true;
                    }
                }
                return false;
            }
        }
        private bool IsBranded => _dataManager.BrandingHandler.BrandingAccount != null && _dataManager.BrandingHandler.BrandingAccount != _dataManager.BrandingHandler.CustomerServiceAccount;

        public DialogMessage FirstRunCheckMessage { get; }

        public IDictionary<string, string> LogProperties
        {
            get
            {
                var properties = new Dictionary<string, string>();
                // Email is logged alongside the id only when a profile is loaded.
                if(IsPropertyTrackerEnabled && _dataManager.PropertyTrackerHandler.Profile != null)
                {
                    properties.Add("User Id", _dataManager.PropertyTrackerHandler.Profile.RosterAccountId.ToString());
                    properties.Add("User Email", _dataManager.PropertyTrackerHandler.Email);
                }
                return properties;
            }
        }

        internal MainController(DataManager manager)
        {
            _dataManager = manager;
            _notificationController = new NotificationController(manager);
            FirstRunCheckMessage = new DialogMessage
            {
                Title = "Personalization",
                Message = "Would you like to personalize the app?",
            };
        }

        /// <summary>
        /// Does nothing when no token is held. Otherwise it drops the email, token and profile, and
        /// wipes secure storage, recent searches, saved searches and stored notifications. It then
        /// re-establishes a session for the local branding account, passing null as the second
        /// argument.
        /// </summary>
        public async Task Logout()
        {
            if (IsPropertyTrackerEnabled == false)
                return;

            _dataManager.PropertyTrackerHandler.Email = null;
            _dataManager.PropertyTrackerHandler.Token = null;
            _dataManager.PropertyTrackerHandler.Profile = null;
            _dataManager.SecureStorageHandler.ClearAll();
            _dataManager.PersistentSearchHandler.Clear();
            _dataManager.SavedSearchHandler.SavedSearches.Clear();
            await _notificationController.DeleteAllNotification();

            await _dataManager.ApiHandler.EstablishSession(_dataManager.BrandingHandler.LocalAccount, null);
        }

        /// <summary>
        /// Looks the alias up as an agent first and brands with the agent's profile; only when no
        /// agent is found does it try the alias as an account. If both lookups return null,
        /// branding is left unchanged. Because this is async void, callers cannot await it and
        /// exceptions are not returned to them.
        /// </summary>
        public async void SetReferralBranding(string alias)
        {
            var agent = await _dataManager.ApiHandler.GetAgentByAlias(alias);
            if(agent != null)
                _dataManager.BrandingHandler.SetBrandingAccount(agent.Profile);

            if(agent == null)
            {
                var account = await _dataManager.ApiHandler.GetAccount(alias);
                if(account != null)
                    _dataManager.BrandingHandler.SetBrandingAccount(account);
            }
        }

        public CompatSavedSearch GetSavedSearch(int savedSearchId)
        {
            return _dataManager.SavedSearchHandler.GetSavedSearch(savedSearchId);
        }
    }
}
