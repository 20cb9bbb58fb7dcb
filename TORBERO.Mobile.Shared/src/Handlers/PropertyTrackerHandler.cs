/*
 * Holds the signed-in consumer's email, login token and profile, and saves profile changes through
 * the data manager's API handler. UpdateBrandingAccount changes the profile's roster account and
 * hands off to SaveProfile. SaveProfile sends the profile, replaces it with the server's copy, and
 * re-establishes the session with the same token. Both methods return an ApiResponse that carries
 * a dialog message on failure, and a missing token fails before any profile request is sent.
 */
using System;
using System.Threading.Tasks;
using TORBERO.Mobile.Shared.Models;
using TORBERO.Mobile.Shared.Resources;
using Torbero.Domain.Models.Consumer;
using Torbero.Domain.Models.Web.PublicApi;

namespace TORBERO.Mobile.Shared.Handlers
{
    internal class PropertyTrackerHandler
    {
        #region Private Properties
        private readonly DataManager _dataManager;
        #endregion

        #region Internal Properties
        internal string Email { get; set; }

        internal LoginToken Token { get; set; }

        internal ConsumerProfile Profile { get; set; }

        /// <summary>
        /// Joins the non-empty name parts: first "A" and last "B" give "A B", only last "B" gives
        /// "B", and only first "A" gives "A " with a trailing space. A null profile gives an empty
        /// string.
        /// </summary>
        public string Name
        {
            get
            {
                if (Profile == null) return string.Empty;

                var fullName = string.Empty;
                if (!string.IsNullOrEmpty(Profile.FirstName)) fullName += Profile.FirstName + " ";
                if (!string.IsNullOrEmpty(Profile.LastName)) fullName += Profile.LastName;
                return fullName;
            }
        }
        #endregion

        #region Constructors
        internal PropertyTrackerHandler(DataManager dataManager)
        {
            this._dataManager = dataManager;
        }
        #endregion

        #region Internal Methods
        internal async Task<ApiResponse> UpdateBrandingAccount(CompatAccount account)
        {
            // Without a token nothing is saved. A session is established for the local branding
            // account with a null access token, and failure is reported whatever that call does.
            if (Token == null)
            {
                await _dataManager.ApiHandler.EstablishSession(_dataManager.BrandingHandler.LocalAccount, null);
                return new ApiResponse()
                {
                    Succeeded = false,
                    DialogMessage = new DialogMessage()
                    {
                        Title = "Saving Failed",
                        Message = "Please check your connection and try saving again."
                    }
                };
            }

            // A null account resets the profile to the fixed roster account Globals.DefaultId; if the
            // profile already has the requested account, no request is sent.
            if (account == null)
            {
                // Profile is read without a null check, so it must be set whenever Token is.
                if (Profile.RosterAccountId == Globals.DefaultId) return new ApiResponse() { Succeeded = true };

                Profile.RosterAccountId = Globals.DefaultId;
            }
            else
            {
                if (Profile.RosterAccountId == account.Id) return new ApiResponse() { Succeeded = true };

                Profile.RosterAccountId = account.Id;
            }

            return await SaveProfile();
        }

        internal async Task<ApiResponse> SaveProfile()
        {
            // Reading Token once keeps the same token for SetProfile and EstablishSession, even if
            // the property is reassigned while awaiting.
            var token = Token;
            if (token == null)
            {
                return new ApiResponse()
                {
                    Succeeded = false,
                    DialogMessage = new DialogMessage()
                    {
                        Title = "Saving Failed",
                        Message = "Please check your connection and try saving again."
                    }
                };
            }

            var response = await _dataManager.ApiHandler.SetProfile(token, Profile);
            // On a null response the local Profile keeps any roster change made by
            // UpdateBrandingAccount, even though the server did not store it.
            if (response == null)
            {
                return new ApiResponse()
                {
                    Succeeded = false,
                    DialogMessage = new DialogMessage()
                    {
                        Title = "Saving Failed",
                        Message = "Please check your connection and try saving again."
                    }
                };
            }
            // The server's returned profile replaces the local one, so later reads see what the
            // server sent back.
            Profile = response;
            await _dataManager.ApiHandler.EstablishSession(_dataManager.BrandingHandler.LocalAccount, token.AccessToken);

            return new ApiResponse() { Succeeded = true };
        }
        #endregion
    }
}
