/*
 * Keeps the signed-in user's session and branding in step with the server. It works through the
 * shared DataManager's handlers and keeps no state of its own apart from the branding-choice flag.
 * Login stores the token, opens a session, loads the profile and settles which account brands the
 * app. It then registers the push token, reloads saved searches and notifications, and stores the
 * credentials. Logout clears that state and reopens a session with the local account. Choosing a
 * branding takes two steps: SelectLocalBranding or SelectPropertyTrackerBranding sets a flag, and
 * SaveBrandingSelection applies it only when IsDisambiguation holds.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using TORBERO.Mobile.Shared.Handlers;
using TORBERO.Mobile.Shared.Interfaces;
using TORBERO.Mobile.Shared.Models;
using Torbero.Domain.Models.Roster;
using TORBERO.Mobile.Shared.Tools;
using TORBERO.Mobile.Shared.Resources;

namespace TORBERO.Mobile.Shared.Controllers
{

    public class PropertyTrackerController : IPropertyTrackerController, ILogger
    {
        private readonly DataManager _manager;
        private readonly INotificationController _notificationController;

        internal PropertyTrackerController(DataManager manager)
        {
            _manager = manager;
            // The notification controller is built over the same DataManager, so its sync and
            // delete act on the state this class changes.
            _notificationController = new NotificationController(manager);
        }

        public string Name => _manager.PropertyTrackerHandler?.Name;
        public string PasswordMismatchMessage => "Passwords do not match";

        public CompatAccount BrandingAccount
        {
            get => _manager.BrandingHandler.BrandingAccount;
            private set => _manager.BrandingHandler.BrandingAccount = value;
        }

        /// <summary>
        /// Read from the loaded profile, not from BrandingAccount, so it can differ from
        /// BrandingAccount.Id and is null while logged out or before a profile loads.
        /// </summary>
        public int? BrandingAccountId => _manager.PropertyTrackerHandler?.Profile?.RosterAccountId;

        /// <summary>
        /// Disambiguation is needed only when both accounts exist, they differ, and the profile's
        /// account is not Globals.DefaultId, which is treated as having no agent of its own.
        /// </summary>
        public bool IsDisambiguation => LocalBranding != null && BrandingAccount != null && BrandingAccount.Id != Globals.DefaultId && LocalBranding.Id != BrandingAccount.Id;

        public CompatAccount LocalBranding
        {
            get => _manager.BrandingHandler.LocalAccount;
            private set => _manager.BrandingHandler.SetLocalAccount(value);
        }
        
        /// <summary>
        /// Defaults to false, so the property tracker branding counts as selected until
        /// SelectLocalBranding is called.
        /// </summary>
        public bool IsLocalBrandingSelected { get; private set; }

        public bool IsPropertyTrackerBrandingSelected => !IsLocalBrandingSelected;
        public bool IsDarkMode => _manager.PreferenceHandler.IsDarkMode;
        public string UserAgent
        {
            get => _manager.ApiHandler.UserAgent;
            set => _manager.ApiHandler.UserAgent = value;
        }

        public IDictionary<string, string> LogProperties
        {
            get
            {
                var properties = new Dictionary<string, string>();
                // When the profile has no RosterAccountId, the nullable's ToString yields an empty
                // string, so "User Id" is added with an empty value.
                if (_manager.PropertyTrackerHandler?.Token != null && _manager.PropertyTrackerHandler.Profile != null)
                {
                    // A token may be present without a loaded Profile, so both are checked.
                    properties.Add("User Id", _manager.PropertyTrackerHandler.Profile.RosterAccountId.ToString());
                }

                return properties;
            }
        }

        public async Task<ApiResponse> Login(string username, string password)
        {
            var loginResponse = await _manager.ApiHandler.Login(username, password);
            var token = loginResponse.Token;
            // The token is stored before the null check, so a failed login also clears any token
            // left from an earlier session.
            _manager.PropertyTrackerHandler.Token = token;
            if (token == null) return loginResponse;
            // The session is opened with the new access token before the profile request, so every
            // later call in this method runs in it.
            await _manager.ApiHandler.EstablishSession(_manager.BrandingHandler.LocalAccount, token.AccessToken);
            _manager.PropertyTrackerHandler.Email = token.UserName;

            var profile = await _manager.ApiHandler.GetAccountProfile(token);
            _manager.PropertyTrackerHandler.Profile = profile;

            // A profile with no account, or with Globals.DefaultId, takes over the local branding and
            // writes it back to the server; any other account id is fetched instead.
            if (LocalBranding != null && (!profile.RosterAccountId.HasValue || profile.RosterAccountId == Globals.DefaultId))
            {
                await _manager.PropertyTrackerHandler.UpdateBrandingAccount(LocalBranding);
                BrandingAccount = LocalBranding;
            }
            else if (profile.RosterAccountId.HasValue)
            {
                // Also reached when LocalBranding is null, even for Globals.DefaultId; with
                // LocalBranding null and no account id, neither branch runs and branding stays as
                // it was. Example: LocalBranding set and an id of 42 fetches account 42.
                var brandingAccount = await _manager.ApiHandler.GetAccount(profile.RosterAccountId.Value);
                if (brandingAccount is null)
                {
                    Console.WriteLine("Failed to get branding account");
                }
                else
                {
                    // This branch goes through SetPropertyTrackerAccount rather than assigning
                    // BrandingAccount as the first branch does.
                    _manager.BrandingHandler.SetPropertyTrackerAccount(brandingAccount);
                }
            }


            string deviceToken = _manager.PreferenceHandler.DeviceToken;
            if (!string.IsNullOrEmpty(deviceToken))
            {

                var deviceId = _manager.PreferenceHandler.DeviceId;
                var properties = new Dictionary<string, string>();
                properties.Add("Push Notification Device Token", deviceToken);
                properties.Add("Device Id", deviceId);

                TorberoLogger.Log("Notification registration occured", properties);
                // Not awaited; SendNotificationToken stores the token and id, sends them because
                // Token is now set, and catches its own errors.
                SendNotificationToken(deviceToken, deviceId);
            }

            await _manager.SavedSearchHandler.LoadSavedSearches();

            await _notificationController.SyncNotifications();

            // Cleared on each successful login, as it is on Logout.
            _manager.PersistentSearchHandler.Clear();

            // Credentials are stored last, so if any awaited step above throws, the exception
            // reaches the caller and nothing is saved; SplashController.EstablishSession reads
            // them to log in again at start-up.
            await _manager.SecureStorageHandler.SaveUsernameAndPassword(username, password);
            return loginResponse;
        }

        public async Task<ApiResponse> SignUp(string username, string password)
        {
            return await _manager.ApiHandler.SignUp(username, password);
        }

        public async Task<ApiResponse> SendPasswordResetLink(string username)
        {
            return await _manager.ApiHandler.SendResetLink(username);
        }

        public async void ClearBranding()
        {
            // Returning early when no branding account is set avoids a server update that would
            // change nothing.
            if (BrandingAccount == null)
            {
                return;
            }
            // Local state is cleared before the server call, so the device shows no branding
            // account whatever the update's outcome.
            BrandingAccount = null;
            await _manager.PropertyTrackerHandler.UpdateBrandingAccount(null);
        }

        public async void Logout()
        {
            // Without a token there is no session to end, so nothing is cleared.
            if (_manager.PropertyTrackerHandler?.Token == null) return;
            _manager.PropertyTrackerHandler.Email = null;
            _manager.PropertyTrackerHandler.Token = null;
            _manager.PropertyTrackerHandler.Profile = null;
            // Local state and stored credentials are cleared before the awaited server calls, so
            // they are gone even if those calls fail.
            _manager.SecureStorageHandler.ClearAll();
            _manager.PersistentSearchHandler.Clear();
            _manager.SavedSearchHandler.SavedSearches.Clear();
            await _notificationController.DeleteAllNotification();
            // Called without an access token, so the new session carries only the local account.
            await _manager.ApiHandler.EstablishSession(_manager.BrandingHandler.LocalAccount);
        }

        public void SelectLocalBranding()
        {
            // Only sets the flag; nothing is persisted until SaveBrandingSelection.
            IsLocalBrandingSelected = true;
        }
        public void SelectPropertyTrackerBranding()
        {
            IsLocalBrandingSelected = false;
        }

        public async void SaveBrandingSelection()
        {
            // Both choices are ignored unless IsDisambiguation holds.
            if (!IsDisambiguation)
            {
                return;
            }

            // Choosing local writes it to the server as the branding account; choosing the
            // property tracker account only replaces the local account on the device, with no
            // server call.
            if (IsLocalBrandingSelected)
            {
                BrandingAccount = LocalBranding;
                await _manager.PropertyTrackerHandler.UpdateBrandingAccount(BrandingAccount);
            }
            else
            {
                LocalBranding = BrandingAccount;
            }
        }

        public void ClearCachedListings()
        {
            _manager.ListingHandler.Clear();
        }

        public async void SendNotificationToken(string deviceToken, string deviceId)
        {
            _manager.PreferenceHandler.DeviceToken = deviceToken;
            _manager.PreferenceHandler.DeviceId = deviceId;
            // Token and id are saved to preferences first, so a device registered while logged out
            // is sent on the next Login.
            if (_manager.PropertyTrackerHandler?.Token == null) return;

            var token = _manager.PropertyTrackerHandler.Token.AccessToken;
            try
            {
                await _manager.ApiHandler.SendNotificationToken(deviceToken, deviceId, token);
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
            }
        }
    }

}
