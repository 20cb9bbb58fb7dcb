/*
 * Runs app start-up and answers the splash screen's checks for forced upgrade and first run. On a
 * first launch it may set branding from the store and return at once. Otherwise it logs in again
 * with the stored credentials, applies the profile's branding, re-registers the push token, loads
 * saved searches, syncs notifications and opens the final API session. Each stage sits in its own
 * try block that logs failures, so one failing stage does not stop the later ones. It also saves
 * incoming push notifications, skipping an immediate repeat.
 */
using System;
using System.Threading.Tasks;
using TORBERO.Mobile.Shared.Handlers;
using TORBERO.Mobile.Shared.Interfaces;
using TORBERO.Mobile.Shared.Models;
using TORBERO.Mobile.Shared.Resources;
using Torbero.Domain.Models.Consumer;
using Torbero.Domain.Models.Web.PublicApi;
using TORBERO.Mobile.Shared.Tools;
using Microsoft.Maui.ApplicationModel;
using Newtonsoft.Json;
using Notification = TORBERO.Mobile.Shared.Models.Notification;

namespace TORBERO.Mobile.Shared.Controllers
{
    public class SplashController : ISplashController
    {
        private readonly DataManager _dataManager;
        private readonly INotificationController _notificationController;
        public bool IsDeveloperMode => _dataManager.PreferenceHandler.IsDeveloperMode;
        /// <summary>
        /// False while no handshake response is present.
        /// </summary>
        public bool IsForceUpgrade => _dataManager.HandshakeResponse != null && _dataManager.HandshakeResponse.ForceAppUpdate;
        public DialogMessage ForceUpgradeMessage { get; private set; }
        /// <summary>
        /// Explicit implementation exposing DataManager's initialization task, so callers reach it
        /// only through the interface.
        /// </summary>
        Task ISplashController.Initialization => _dataManager.Initialization;

        public bool IsFirstRun
        {
            get
            {
                // Example: flag set and user logged out gives true and stamps LastFirstRunCheck;
                // logged in and branded gives false. Either way the flag is cleared, so only the
                // first read can return true.
                var result = _dataManager.PreferenceHandler.IsFirstRun && (!IsLoggedInPropertyTracker || !IsBranded);
                if (result)
                {
                    _dataManager.PreferenceHandler.LastFirstRunCheck = DateTime.Now;
                }
                _dataManager.PreferenceHandler.IsFirstRun = false;
                return result;
            }
        }

        private bool IsLoggedInPropertyTracker => _dataManager.PropertyTrackerHandler?.Token != null;
        /// <summary>
        /// Compared by reference, so an account equal to but not the same instance as
        /// CustomerServiceAccount still counts as branded.
        /// </summary>
        private bool IsBranded => _dataManager.BrandingHandler.BrandingAccount != null && !ReferenceEquals(_dataManager.BrandingHandler.BrandingAccount, _dataManager.BrandingHandler.CustomerServiceAccount);
        public ThemeType Theme { get => _dataManager.PreferenceHandler.Theme; set => _dataManager.PreferenceHandler.Theme = value; }

        internal SplashController(DataManager dataManager)
        {
            _dataManager = dataManager;
            ForceUpgradeMessage = new DialogMessage()
                {Title = "Upgrade Required", Message = "This version of the app is no longer supported.  Please go to the play store and update to the latest version."};
            // Built over the same DataManager, so the sync below fills the shared notification
            // state.
            _notificationController = new NotificationController(dataManager);
        }

        public async Task<bool> EstablishSession()
        {
            bool isFirstLaunchEver = false;
            try
            {
                // If version tracking throws, the launch is treated as not the first.
                isFirstLaunchEver = VersionTracking.IsFirstLaunchEver;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
            }

            try
            {
                // IsForceFirstLaunch lets the store branding path run on later launches too.
                if (isFirstLaunchEver || _dataManager.PreferenceHandler.IsForceFirstLaunch)
                {
                    var brandingInfo = await _dataManager.ApiHandler.GetStoreBranding();
                    var brandAlias = brandingInfo?.BrokerAlias;
                    if (!string.IsNullOrEmpty(brandAlias))
                    {
                        // The alias is first tried as an agent, whose Profile becomes the
                        // branding; if no agent is found it is tried as an account.
                        var broker = await _dataManager.ApiHandler.GetAgentByAlias(brandAlias);
                        if (broker != null)
                        {
                            _dataManager.BrandingHandler.SetBrandingAccount(broker.Profile);
                            // Returning here skips the stored-credential login, push registration,
                            // saved searches and notification sync for this start.
                            return await _dataManager.ApiHandler.EstablishSession(_dataManager.BrandingHandler.LocalAccount);
                        }

                        var branding = await
                            _dataManager.ApiHandler.GetAccount(brandAlias);
                        if (branding != null)
                        {
                            _dataManager.BrandingHandler.SetBrandingAccount(branding);
                            return await _dataManager.ApiHandler.EstablishSession(_dataManager.BrandingHandler.LocalAccount);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // An exception here, including one from the early EstablishSession, is logged and
                // start-up falls through to the login stage.
                TorberoLogger.Log($"Startup Branding Setup Failed. Caused by: {e}");
            }

            LoginToken token = null;
            try
            {
                var userName = await _dataManager.SecureStorageHandler.GetUsername();
                var password = await _dataManager.SecureStorageHandler.GetPassword();
                if (string.IsNullOrEmpty(userName) || string.IsNullOrEmpty(password))
                {
                    // Without stored credentials the session opens with the local account and the
                    // method returns before push registration, saved searches and notifications.
                    return await _dataManager.ApiHandler.EstablishSession(_dataManager.BrandingHandler.LocalAccount);
                }
                
                var loginResponse = await _dataManager.ApiHandler.Login(userName, password);
                token = loginResponse.Token;
                // Stored even when null, so a failed re-login leaves no token.
                _dataManager.PropertyTrackerHandler.Token = token;
                if (token == null)
                    return await _dataManager.ApiHandler.EstablishSession(_dataManager.BrandingHandler.LocalAccount);
                
                _dataManager.PropertyTrackerHandler.Email = token.UserName;

                var profile = await _dataManager.ApiHandler.GetAccountProfile(token);
                _dataManager.PropertyTrackerHandler.Profile = profile;

                // Unlike PropertyTrackerController.Login, there is no Globals.DefaultId check and
                // the account is applied with SetBrandingAccount; a failed lookup only writes to
                // the console.
                if (profile.RosterAccountId != null)
                {
                    var brandingAccount = await _dataManager.ApiHandler.GetAccount(profile.RosterAccountId.Value);
                    if (brandingAccount is null)
                    {
                        Console.WriteLine("Failed to get branding account");
                    }
                    else
                    {
                        _dataManager.BrandingHandler.SetBrandingAccount(brandingAccount);
                    }
                }
            }
            catch (Exception e)
            {
                TorberoLogger.Log($"Startup Login Attempt Failed. Caused by: {e}");
            }

            try
            {
                var deviceToken = _dataManager.PreferenceHandler.DeviceToken;
                if (!string.IsNullOrEmpty(deviceToken))
                {
                    Console.WriteLine($"Notification Token:{token}");
                    var deviceId = _dataManager.PreferenceHandler.DeviceId;
                    // Runs without being awaited; the send catches and logs its own exceptions.
                    SendNotificationToken(deviceToken, deviceId);
                }
            }
            catch (Exception e)
            {
                TorberoLogger.Log($"Startup Push Notification Registration Attempt Failed. Caused by: {e}");
            }

            try
            {
                // Reached only after a re-login that returned a token or one that threw, since the
                // earlier paths return before this.
                await _dataManager.SavedSearchHandler.LoadSavedSearches();
            }
            catch (Exception e)
            {
                TorberoLogger.Log($"Startup Loading Saved Searches Failed. Caused by: {e}");
            }

            try
            {
                await _notificationController.SyncNotifications();
            }
            catch (Exception e)
            {
                TorberoLogger.Log($"Startup Loading Notifications Failed. Caused by: {e}");
            }

            // The token is null when the login call threw or the first-launch path was left
            // without a return, so the session then carries only the local account.
            return await _dataManager.ApiHandler.EstablishSession(_dataManager?.BrandingHandler?.LocalAccount, token?.AccessToken);
        }

        public async void SendNotificationToken(string deviceToken, string deviceId)
        {
            _dataManager.PreferenceHandler.DeviceToken = deviceToken;
            _dataManager.PreferenceHandler.DeviceId = deviceId;
            // The token and id are kept in preferences first, so they are resent on a later login
            // even while signed out.
            if (_dataManager.PropertyTrackerHandler?.Token == null) return;

            var token = _dataManager.PropertyTrackerHandler.Token.AccessToken;
            try
            {
                await _dataManager.ApiHandler.SendNotificationToken(deviceToken, deviceId, token);
            }
            catch (Exception e)
            {
                TorberoLogger.Log($"Push Notification Token Registration Failed. Caused by: {e}");
            }
        }

        public async Task<int> SaveNotification(string title, string body, string thumbnailUrl = null, Notification.ItemType targetType = Notification.ItemType.None, int targetId = 0, int[] subTargetIds = null)
        {
            var mostRecentNotification = _dataManager.NotificationData.RecentNotificationAdded;
            // A notification with the same title and body as the most recent one is not saved and
            // 0 is returned; only the latest is compared, so an older duplicate is saved again.
            if (mostRecentNotification != null && mostRecentNotification.Title == title && mostRecentNotification.Body == body)
            {
                return 0;
            }
            
            // A null subTargetIds array serializes to the JSON text "null".
            var subTargetIdsJson = JsonConvert.SerializeObject(subTargetIds);
            // PropertyTrackerID is null while signed out or when the profile has no account;
            // DateReceived uses local time.
            var notification = new Notification
            {
                Title = title,
                Body = body,
                ThumbnailUrl = thumbnailUrl,
                TargetType = targetType,
                TargetId = targetId,
                SubTargetIds = subTargetIdsJson,
                DateReceived = DateTime.Now,
                PropertyTrackerID = _dataManager?.PropertyTrackerHandler?.Profile?.RosterAccountId,
                
            };
            // Returns the value from SaveNotificationAsync.
            return await _dataManager.NotificationData.SaveNotificationAsync(notification);
        }
    }
}
