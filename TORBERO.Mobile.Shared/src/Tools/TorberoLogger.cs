/*
 * Collects fixed texts for analytics and console logging, plus the Log method that sends them. Log
 * prints the event text and each property as key:value to the console, then records the same text
 * and properties as an App Center Analytics event. The Message constants read as event texts and
 * the Property constants as dictionary keys. When one is passed to Log, its exact value is what
 * gets recorded, so editing a value changes the recorded name. Any exception raised while logging
 * is swallowed and replaced by a single console line.
 */
using System.Collections.Generic;
using System;
using Microsoft.AppCenter.Analytics;

namespace TORBERO.Mobile.Shared.Tools
{
    public static class TorberoLogger
    {
        #region const messages
        
        /// <summary>
        /// Agent profile interactions: one text per social link, plus phone, email and the
        /// work-with-me switch. Passed to Log, each string becomes the event name verbatim.
        /// </summary>
        public const string MessageAgentGoogleIconClicked = "Agent Google Icon was clicked";
        public const string MessageAgentTumblrIconClicked = "Agent Tumblr Icon was clicked";
        public const string MessageAgentLinkedInIconClicked = "Agent LinkedIn Icon was clicked";
        public const string MessageAgentFacebookIconClicked = "Agent Facebook Icon was clicked";
        public const string MessageAgentTwitterIconClicked = "Agent Twitter Icon was clicked";
        public const string MessageAgentInstagramIconClicked = "Agent Instagram Icon was clicked";
        public const string MessageAgentYoutubeIconClicked = "Agent Youtube Icon was clicked";
        public const string MessageAgentWorkWithMeSwitched = "Work with me was switched";
        public const string MessageAgentPhoneNumberClicked = "Agent Phone Number was clicked";
        public const string MessageAgentEmailClicked = "Agent Email was clicked";
        /// <summary>
        /// Peek texts cover the four buttons on the agent preview. They stay separate from the
        /// full-profile texts above, so the two surfaces record different event names.
        /// </summary>
        public const string MessageAgentPeekProfileClicked = "Agent Peek Profile button was clicked";
        public const string MessageAgentPeekCallClicked = "Agent Peek Call button was clicked";
        public const string MessageAgentPeekMessageClicked = "Agent Peek Message button was clicked";
        public const string MessageAgentPeekEmailClicked = "Agent Peek Email button was clicked";
        
        /// <summary>
        /// Criteria checkbox toggles. Each text names only the checkbox, so the new state has to
        /// travel in the properties dictionary, for example under PropertyValueSetTo.
        /// </summary>
        public const string MessageCriteriaActiveSwitched = "Criteria Active Checkbox was switched";
        public const string MessageCriteriaPendingSwitched = "Criteria Pending Checkbox was switched";
        public const string MessageCriteriaSoldSwitched = "Criteria Sold Checkbox was switched";
        public const string MessageCriteriaGarageRequiredSwitched = "Criteria Garage Required Checkbox was switched";
        public const string MessageCriteriaOnlyFavoritesSwitched = "Criteria Show Only Favorites Checkbox was switched";
        public const string MessageCriteriaOnlyOpenHouseSwitched = "Criteria Show Only Open House Checkbox was switched";
        public const string MessageCriteriaOnlyHasViewSwitched = "Criteria Show Has View Only Checkbox was switched";
        public const string MessageCriteriaOnlyWaterfrontSwitched = "Criteria Show Only Waterfront Checkbox was switched";
        public const string MessageCriteriaOnlyBankOwnedSwitched = "Criteria Show Only Bank Owned Checkbox was switched";
        public const string MessageCriteriaSingleFamilySwitched = "Criteria Single Family Checkbox was switched";
        public const string MessageCriteriaCondoTownHouseSwitched = "Criteria Condo Town House Checkbox was switched";
        public const string MessageCriteriaMultiFamilySwitched = "Criteria Multi Family Checkbox was switched";
        public const string MessageCriteriaManufacturedSwitched = "Criteria Manufactured Checkbox was switched";
        public const string MessageCriteriaFarmRanchSwitched = "Criteria Farm Ranch Checkbox was switched";
        public const string MessageCriteriaLandSwitched = "Criteria Land Checkbox was switched";
        public const string MessageCriteriaCommercialSwitched = "Criteria Commercial Checkbox was switched";
        public const string MessageCriteriaShowTorberoOfficesSwitched = "Criteria Show TORBERO Offices Checkbox was switched";
        public const string MessageCriteriaShowSchoolsSwitched = "Criteria Show Schools Checkbox was switched";
        /// <summary>
        /// Spinner texts record that a range or count was set, not its value; the chosen value
        /// belongs in the properties dictionary if it is to be recorded.
        /// </summary>
        public const string MessageCriteriaPriceMinSet = "Criteria Price Min Spinner was set";
        public const string MessageCriteriaPriceMaxSet = "Criteria Price Max Spinner was set";
        public const string MessageCriteriaBedsSet = "Criteria Beds Spinner was set";
        public const string MessageCriteriaBathsSet = "Criteria Baths Spinner was set";
        public const string MessageCriteriaSqFtSet = "Criteria SqFt Spinner was set";
        public const string MessageCriteriaLotSizeSet = "Criteria Lot Size Spinner was set";
        public const string MessageCriteriaParkingSpaceSet = "Criteria Parking Set Spinner was set";
        public const string MessageCriteriaYearBuiltSet = "Criteria Year Built Spinner was set";
        public const string MessageCriteriaSoldRangeSet = "Criteria Sold Range Spinner was set";
        public const string MessageCriteriaTimeOnMarketSet = "Criteria Time on Market Spinner was set";
        /// <summary>
        /// Button texts for the criteria screen and its bar. The bar's Active, Pending and Sold
        /// buttons have texts distinct from the checkbox texts above.
        /// </summary>
        public const string MessageCriteriaResetClicked = "Criteria Reset Button was clicked";
        public const string MessageCriteriaBarCriteriaDetailClicked = "Criteria Bar Detail Button was clicked";
        public const string MessageCriteriaBarSortClicked = "Criteria Bar Sort Button was clicked";
        public const string MessageCriteriaBarMapClicked = "Criteria Bar Map Button was clicked";
        public const string MessageCriteriaBarActiveClicked = "Criteria Active Button was clicked";
        public const string MessageCriteriaBarPendingClicked = "Criteria Pending Button was clicked";
        public const string MessageCriteriaBarSoldClicked = "Criteria Sold Button was clicked";
        
        /// <summary>
        /// Disambiguation screen texts: the two branding choices and the screen's continue and back
        /// buttons.
        /// </summary>
        public const string MessageDisambiguationLocalBrandingClicked = "Disambiguation Local Branding was clicked";
        public const string MessageDisambiguationPropertyTrackerBrandingClicked = "Disambiguation Property Tracker Branding was clicked";
        public const string MessageDisambiguationContinueClicked = "Disambiguation Continue Button was clicked";
        public const string MessageDisambiguationBackClicked = "Disambiguation Back Button was clicked";
        
        /// <summary>
        /// Drawer texts: one for opening the menu itself and one for each menu entry.
        /// </summary>
        public const string MessageDrawerMenuClicked = "Drawer Menu was clicked";
        public const string MessageDrawerMapClicked = "Drawer go back to Map was clicked";
        public const string MessageDrawerSignupLoginClicked = "Drawer Signup / Login was clicked";
        public const string MessageDrawerLogoutClicked = "Drawer Logout was clicked";
        public const string MessageDrawerFavoritesClicked = "Drawer Favorites was clicked";
        public const string MessageDrawerSavedSearchesClicked = "Drawer Saved Searches was clicked";
        public const string MessageDrawerRecentSearchClicked = "Drawer Recent Search was clicked";
        public const string MessageDrawerBuyersGuideClicked = "Drawer Buyers Guide was clicked";
        public const string MessageDrawerSellersGuideClicked = "Drawer Sellers Guide was clicked";
        public const string MessageDrawerFeedbackClicked = "Drawer Feedback was clicked";
        public const string MessageDrawerNotificationHistoryClicked = "Drawer Notification History was clicked";
        public const string MessageDrawerShareClicked = "Drawer Share was clicked";
        public const string MessageDrawerSettingsClicked = "Drawer Settings was clicked";
        public const string MessageDrawerProfileClicked = "Drawer Profile was clicked";
        
        /// <summary>
        /// List view texts. The sort text records only that the sort changed; any chosen option
        /// goes in the properties, for example under PropertySelection.
        /// </summary>
        public const string MessageListViewPropertyClicked = "ListView Property was clicked";
        public const string MessageListViewFavoriteIconClicked = "ListView Favorite Icon was clicked";
        public const string MessageListViewSortSelection = "ListView Sort was changed";
        
        /// <summary>
        /// Map screen texts. The area-search and gallery-scrolled texts describe occurrences rather
        /// than clicks.
        /// </summary>
        public const string MessageMapCurrentLocationClicked = "Current location was clicked";
        public const string MessageMapMarkerClicked = "Map Marker was clicked";
        public const string MessageMapListViewClicked = "Map ListView was clicked";
        public const string MessageMapAreaSearchOccured = "Map Area Search has occured";
        public const string MessageMapAgentContactClicked = "Map Agent Contact was clicked";
        public const string MessageMapPeekFavoriteClicked = "Map Peek Favorite was clicked";
        public const string MessageMapPeekShowDetailClicked = "Map Peek Show Detail was clicked";
        public const string MessageMapPeekGalleryScrolled = "Map Peek Gallery Scrolled";
        public const string MessageMapFirstRunYesClicked = "Map First Run Dialog Yes was clicked";
        public const string MessageMapFirstRunNoClicked = "Map First Run Dialog No was clicked";
        /// <summary>
        /// Reports a problem with the Google API rather than a user action; PropertyError is the
        /// key available for the error detail.
        /// </summary>
        public const string MessageMapGoogleApiIssue = "Google Api is having issues";
        
        /// <summary>
        /// Property detail texts, one per button or gallery interaction; PropertyListingId is the
        /// matching key for identifying the listing.
        /// </summary>
        public const string MessagePropertyDetailFavoriteClicked = "Property Detail Favorite button was clicked";
        public const string MessagePropertyDetailShareClicked = "Property Detail Share button was clicked";
        public const string MessagePropertyDetailContactClicked = "Property Detail Contact button was clicked";
        public const string MessagePropertyDetailDirectionClicked = "Property Detail Direction button was clicked";
        public const string MessagePropertyDetailStreetViewClicked = "Property Detail StreetView button was clicked";
        public const string MessagePropertyDetailShowPhotoViewClicked = "Property Detail Show PhotoView was clicked";
        public const string MessagePropertyDetailVideoClicked = "Property Detail Video was clicked";
        public const string MessagePropertyDetailGalleryScrolled = "Property Detail Gallery Scrolled";
        public const string MessagePropertyDetailOpenHouseClicked = "Property Detail Open House Clicked";
        /// <summary>
        /// Error text for the property detail screen; PropertyError can carry the detail.
        /// </summary>
        public const string MessagePropertyDetailError = "Property Detail Error has occured";
        
        /// <summary>
        /// Virtual open house texts.
        /// </summary>
        public const string MessageVirtualOpenHouseJoinClicked = "Virtual Open House Join clicked";
        public const string MessageVirtualOpenHouseContactClicked = "Property Detail Contact button was clicked";
        

        /// <summary>
        /// Property Tracker account texts. The link texts record clicks, while the occurred texts
        /// below record completed login, signup and password reset.
        /// </summary>
        public const string MessagePropertyTrackerLoginClicked = "Login link was clicked";
        public const string MessagePropertyTrackerForgotPasswordClicked = "Forgot Password link was clicked";
        public const string MessagePropertyTrackerSignUpClicked = "Sign up link was clicked";
        public const string MessagePropertyTrackerDisambiguationOccured = "Disambiguation has occured";
        public const string MessagePropertyTrackerLoginOccurred = "User has logged into Property Tracker";
        public const string MessagePropertyTrackerSignupOccurred = "User has signup for Property Tracker";
        public const string MessagePropertyTrackerPasswordResetOccurred = "User has reset password for Property Tracker";
        /// <summary>
        /// Profile screen actions: saving changes, removing the agent and deleting the account.
        /// </summary>
        public const string MessagePropertyTrackerProfileSave = "Profile saving changes";
        public const string MessagePropertyTrackerProfileRemoveAgent = "Profile remove agent";
        public const string MessagePropertyTrackerProfileDeleteAccount = "Profile delete account";
        
        /// <summary>
        /// Search screen texts: one for the search bar, one for the current-location entry and one
        /// per result category.
        /// </summary>
        public const string MessageSearchBarClicked = "Search bar was Clicked";
        public const string MessageSearchCurrentLocationClicked = "Search Current Location clicked";
        public const string MessageSearchPlacesClicked = "Search Places was clicked";
        public const string MessageSearchListingClicked = "Search Listing was clicked";
        public const string MessageSearchSchoolsClicked = "Search Schools was clicked";
        public const string MessageSearchAgentClicked = "Search Agent was clicked";
        public const string MessageSearchOfficesClicked = "Search Office was clicked";
        public const string MessageSearchTeamsClicked = "Search Teams was clicked";
        public const string MessageSearchSavedSearchClicked = "Search Saved Search was clicked";
        
        /// <summary>
        /// Single text for a failure during app launch initialization.
        /// </summary>
        public const string MessageLaunchInitializationErrorOccured = "Launch initialization error occured";
        
        /// <summary>
        /// Settings texts. Dark and light mode each have their own text rather than one switched
        /// text with a value.
        /// </summary>
        public const string MessageSettingsDarkModeSelected = "Settings dark mode was selected";
        public const string MessageSettingsLightModeSelected = "Settings light mode was selected";
        public const string MessageSettingsDisplayNumberOfListings = "Settings display number of listings was switched";
        public const string MessageSettingsAutoSearchSwitched = "Settings Auto Search was switched";
        public const string MessageSettingsSearchStartupSwitched = "Settings Search on Startup Enabled was switched";
        public const string MessageSettingsDeveloperModeUnlocked = "Settings Dev Mode was unlocked";
        public const string MessageSettingsPushNotificationSwitched = "Settings Push Notifications was switched";
        
        /// <summary>
        /// Saved search texts; PropertySavedSearchId is the key for identifying which search.
        /// </summary>
        public const string MessageSavedSearchSaveClicked = "Saved Search Save button was clicked";
        public const string MessageSavedSearchCopyClicked = "Saved Search Copy button was clicked";
        public const string MessageSavedSearchDeleteClicked = "Saved Search Delete button was clicked";
        public const string MessageSavedSearchClicked = "Saved Search was Clicked";
        public const string MessageEditSavedSearchClicked = "Saved Search Edit button was Clicked";

        /// <summary>
        /// First-run flow texts, including separate Yes and No answers to the skip prompt.
        /// </summary>
        public const string MessageFirstRunSkipClicked = "First Run Skip button was clicked";
        public const string MessageFirstRunSkipYesClicked = "First Run Skip Yes button was clicked";
        public const string MessageFirstRunSkipNoClicked = "First Run Skip No button was clicked";
        public const string MessageFirstRunContinueClicked = "First Run Continue button was clicked";
        public const string MessageFirstRunAgentSearchClicked = "First Run Agent search bar was clicked";
        public const string MessageFirstRunAgentSelected = "First Run Agent was selected";
        public const string MessageFirstRunLoginClicked = "First Run Login button was clicked";
        public const string MessageFirstRunSignupClicked = "First Run Sign Up button was clicked";
        public const string MessageFirstRunBackClicked = "First Run Back button was clicked";

        /// <summary>
        /// Generic texts for an unrecognized status and for a failed account lookup by agent alias;
        /// PropertyAgentAlias is the matching key for the alias.
        /// </summary>
        public const string MessageUnknownDetected = "Unknown status was used";
        public const string MessageAgentAliasErrorOccured = "Error receiving account data using given alias";
        
        /// <summary>
        /// Internal, unlike the other constants, so only code in this assembly can use this key.
        /// </summary>
        internal const string PropertyUserId = "User Id";
        /// <summary>
        /// Keys for Log's dictionary. The recorded property name is the key's exact text, so
        /// changing a key's text changes the name under which values are stored.
        /// </summary>
        public const string PropertyUserEmail = "User Email";
        public const string PropertyAgentId = "Agent Id";
        public const string PropertyListingId = "Listing Id";
        public const string PropertySavedSearchId = "Saved Search Id";
        /// <summary>
        /// Generic keys for the new value of a switch or spinner and for the option picked.
        /// </summary>
        public const string PropertyValueSetTo = "Value set to";
        public const string PropertySelection = "Selection";
        /// <summary>
        /// Coordinates travel as strings because the dictionary maps string to string, so callers
        /// format the numbers before adding them.
        /// </summary>
        public const string PropertyLatitude = "Latitude";
        public const string PropertyLongitude = "Longitude";
        public const string PropertyReferrer = "Referrer";
        public const string PropertyAgentAlias = "Agent Alias";
        /// <summary>
        /// Keys for push notification registration: the device token and the device id.
        /// </summary>
        public const string PropertyDeviceToken = "Push Notification Device Token";
        public const string PropertyDeviceId = "Device Id";
        /// <summary>
        /// Key for error detail, usable alongside any of the error texts.
        /// </summary>
        public const string PropertyError = "Error";
        /// <summary>
        /// Install referral texts for the three stages: triggered, failed and succeeded.
        /// </summary>
        public const string MessageInstallReferralTriggered = "Install referral triggered";
        public const string MessageInstallReferralErrorOccured = "Install referral error occurred";
        public const string MessageInstallReferralSucceeded = "Install referral suceeded";
        /// <summary>
        /// Notification texts: registration and receipt each have a success form and an error form,
        /// and saving has an error text.
        /// </summary>
        public const string MessageNotificationRegistrationOccured = "Notification registration occured";
        public const string MessageNotificationRegistrationErrorOccured = "Notification registration error occured";
        public const string MessageNotificationRegistrationReceivedOccured = "Notification received occured";
        public const string MessageNotificationRegistrationReceivedErrorOccured = "Notification received error occured";
        public const string MessageNotificationSaveErrorOccured = "Notification save error occured";

        
        #endregion
    
        /// <summary>
        /// Accepts any text and optional properties. Nothing is returned and no exception escapes,
        /// so callers need no try block around it.
        /// </summary>
        public static void Log(string text, IDictionary<string, string> properties = null) 
        {
            try
            {
                // Console output comes first, so the text is printed even if the analytics call
                // then throws.
                Console.WriteLine(text);

                // A null dictionary prints only the text; an empty one adds no further lines.
                if (properties != null)
                {
                    foreach (var property in properties)
                    {
                        Console.WriteLine(property.Key + ":" + property.Value);
                    }
                }
                
                // Sends the same text as the event name with the same dictionary, which may be
                // null.
                Analytics.TrackEvent(text, properties);
            }
            catch (Exception)
            {
                // Any exception from the console writes or the analytics call ends here. The
                // exception itself is not printed; only this fixed line is written.
                Console.WriteLine("AppCenter Analytics Not Supported Or Setup Correctly");
            }
        }
    }
}
