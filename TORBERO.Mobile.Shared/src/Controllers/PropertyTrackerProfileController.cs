/*
 * Binds the profile screen to state held by the DataManager: the signed-in Profile on its
 * PropertyTrackerHandler and the agent on its BrandingHandler. Getters and setters read and write
 * the loaded Profile in memory and make no server call themselves; SaveProfile passes the
 * handler's ApiResponse back unchanged. RemoveAgent clears the agent on the device and then on the
 * server, while account deletion stays disabled and RemoveAccount returns a fixed failure. The two
 * confirmation messages are built once in the constructor for the screen to show before those
 * actions.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using TORBERO.Mobile.Shared.Handlers;
using TORBERO.Mobile.Shared.Interfaces;
using TORBERO.Mobile.Shared.Models;
using Torbero.Domain.Models.Roster;

namespace TORBERO.Mobile.Shared.Controllers
{
    /// <summary>
    /// Exposes the signed-in profile's fields and the branding agent's details to the profile
    /// screen.
    /// </summary>
    public class PropertyTrackerProfileController : IPropertyTrackerProfileController, ILogger
    {
        /// <summary>
        /// Every property reads through this manager when it is called, so values follow the
        /// current profile and branding rather than a snapshot taken at construction.
        /// </summary>
        private readonly DataManager _manager;

        public bool IsDarkMode => _manager.PreferenceHandler.IsDarkMode;
        public bool NotificationEnabled
        {
            // These accessors require a loaded Profile with Settings and throw when signed out.
            get => _manager.PropertyTrackerHandler.Profile.Settings.NotifyAllEnabled;
            set => _manager.PropertyTrackerHandler.Profile.Settings.NotifyAllEnabled = value;
        }
        /// <summary>
        /// Like the other toggles, setting this only changes the loaded Profile's Settings object;
        /// this controller makes no server call at that point.
        /// </summary>
        public bool NotificationEmailChecked
        {
            get => _manager.PropertyTrackerHandler.Profile.Settings.NotifyFavoritesByEmail;
            set => _manager.PropertyTrackerHandler.Profile.Settings.NotifyFavoritesByEmail = value;
        }
        public bool NotificationSmsChecked
        {
            get => _manager.PropertyTrackerHandler.Profile.Settings.NotifyFavoritesBySms;
            set => _manager.PropertyTrackerHandler.Profile.Settings.NotifyFavoritesBySms = value;
        }
        public bool NotificationPushChecked
        {
            get => _manager.PropertyTrackerHandler.Profile.Settings.NotifyFavoritesByPushNotification;
            set => _manager.PropertyTrackerHandler.Profile.Settings.NotifyFavoritesByPushNotification = value;
        }
        /// <summary>
        /// True for any branding account, including the customer service account, since only null
        /// is checked here.
        /// </summary>
        public bool IsBranded => _manager.BrandingHandler.BrandingAccount != null;
        public string FirstName
        {
            // Null profile fields are shown as empty strings; setters store the value as given.
            get => _manager.PropertyTrackerHandler.Profile.FirstName ?? string.Empty;
            set => _manager.PropertyTrackerHandler.Profile.FirstName = value;
        }

        public string LastName
        {
            get => _manager.PropertyTrackerHandler.Profile.LastName ?? string.Empty;
            set => _manager.PropertyTrackerHandler.Profile.LastName = value;
        }

        public string PhoneNumber
        {
            get => _manager.PropertyTrackerHandler.Profile.Phone ?? string.Empty;
            set => _manager.PropertyTrackerHandler.Profile.Phone = value;
        }
        public string Address
        {
            get => _manager.PropertyTrackerHandler.Profile.Address ?? string.Empty;
            set => _manager.PropertyTrackerHandler.Profile.Address = value;
        }
        public string City
        {
            get => _manager.PropertyTrackerHandler.Profile.City ?? string.Empty;
            set => _manager.PropertyTrackerHandler.Profile.City = value;
        }
        public string State
        {
            get => _manager.PropertyTrackerHandler.Profile.State ?? string.Empty;
            set => _manager.PropertyTrackerHandler.Profile.State = value;
        }
        /// <summary>
        /// Zip reads and writes the profile's PostalCode field, just as PhoneNumber maps to Phone.
        /// </summary>
        public string Zip
        {
            get => _manager.PropertyTrackerHandler.Profile.PostalCode ?? string.Empty;
            set => _manager.PropertyTrackerHandler.Profile.PostalCode = value;
        }
        /// <summary>
        /// Agent details are empty when no branding account is set.
        /// </summary>
        public string AgentName => _manager.BrandingHandler.BrandingAccount?.FullName ?? string.Empty;

        public string AgentPhotoUri => _manager.BrandingHandler.BrandingAccount?.ProfileImageUrl ?? string.Empty;

        public string AgentPhoneNumber => _manager.BrandingHandler.BrandingAccount?.Phone ?? string.Empty;
        public string AgentEmail => _manager.BrandingHandler.BrandingAccount?.Email ?? string.Empty;


        /// <summary>
        /// Getter-only and set in the constructor, so every read returns the same instance.
        /// </summary>
        public DialogMessage RemoveAgentConfirmationDialogMessage { get; }
        public DialogMessage DeleteAccountConfirmationDialogMessage { get; }

        /// <summary>
        /// Removing is allowed unless the current agent is the customer service account, compared
        /// by Id.
        /// </summary>
        public bool IsRemoveAgentEnabled => _manager.BrandingHandler.BrandingAccount == null || _manager.BrandingHandler.BrandingAccount.Id != _manager.BrandingHandler.CustomerServiceAccount.Id;
        /// <summary>
        /// Constant false keeps the delete action disabled in the screen; RemoveAccount below
        /// returns a failed response whatever the state.
        /// </summary>
        public bool IsDeleteAccountEnabled => false;

        public IDictionary<string, string> LogProperties
        {
            get
            {
                var properties = new Dictionary<string, string>();
                // RosterAccountId is nullable, so a profile with no account logs "User Id" as an
                // empty string rather than being skipped.
                if (_manager.PropertyTrackerHandler?.Token != null && _manager.PropertyTrackerHandler.Profile != null)
                {
                    properties.Add("User Id", _manager.PropertyTrackerHandler.Profile.RosterAccountId.ToString());
                }

                return properties;
            }
        }

        internal PropertyTrackerProfileController(DataManager manager)
        {
            _manager = manager;
            RemoveAgentConfirmationDialogMessage = new DialogMessage()
            {
                Title = "Remove Agent", Message = "Are you sure you want to remove your Agent from your Property Tracker Account?"
            };
            DeleteAccountConfirmationDialogMessage = new DialogMessage()
            {
                Title = "Permanently Delete Account", Message = "Are you sure you want to permanently delete this account?  This is not reversible"
            };
        }

        public async Task<ApiResponse> SaveProfile()
        {
            // The handler's response is returned as is; this controller adds no checks or messages
            // of its own.
            return await _manager.PropertyTrackerHandler.SaveProfile();
        }

        public async Task<ApiResponse> RemoveAgent()
        {
            // The local branding is cleared before the server call, so a failed server update
            // still leaves the device without an agent.
            _manager.BrandingHandler.ClearBrandingAccount();
            // Passing null clears the agent on the server profile; the returned response is the
            // caller's only sign that the server side failed.
            return await _manager.PropertyTrackerHandler.UpdateBrandingAccount(null);
        }

        public async Task<ApiResponse> RemoveAccount()
        {
            // Always fails after a one second delay and never deletes anything.
            await Task.Delay(1000);
            return new ApiResponse()
                { Succeeded = false, DialogMessage = new DialogMessage() {Title = "Not Available", Message = "This feature is not available yet" } };
        }
    }
}
