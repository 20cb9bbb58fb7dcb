/*
 * Holds the app's fixed configuration: per-platform API keys, and current and legacy service base
 * URLs for dev, QA and production. It also holds identity and push-notification identifiers, a
 * default account, links to external documents, and the titles and bodies of user-facing dialog
 * messages. Everything is a constant except the two region fields, which are static and
 * assignable. Most members are internal and visible only within this assembly; the identity,
 * push-notification and login-error values are public.
 */
namespace TORBERO.Mobile.Shared.Resources
{
    public static class Globals
    {
        /// <summary>
        /// Android and iOS each have their own API key.
        /// </summary>
        internal const string ApiKeyAndroid = "YOUR_ANDROID_API_KEY";
        internal const string ApiKeyIOS = "YOUR_IOS_API_KEY";
 
        /// <summary>
        /// Each environment has a current base URL and a legacy one. The legacy URLs end in a
        /// version path segment, and production's legacy version differs from the one used by dev
        /// and QA.
        /// </summary>
        internal const string ServiceUrlDev = "https://public-api.cloud-dev.example";
        internal const string ServiceUrlQa = "https://public-api.cloud-qa.example";
        internal const string ServiceUrlProd = "https://public-api.realty.example";

        internal const string LegacyServiceUrlDev = "http://mobile-api.cloud-dev.example/v3";
        internal const string LegacyServiceUrlQa = "http://mobile-api.cloud-qa.example/v3";
        internal const string LegacyServiceUrlProd = "http://api.realty.example/v3.1";

        /// <summary>
        /// The identity pool id and the platform application ARNs are public so code outside this
        /// assembly can read them.
        /// </summary>
        public const string IdentityPoolId = "YOUR_IDENTITY_POOL_ID";

        public const string AndroidPlatformApplicationArn = "YOUR_ANDROID_PLATFORM_APPLICATION_ARN";
        /// <summary>
        /// iOS has separate development and production application ARNs, while Android has one.
        /// </summary>
        public const string iOSPlatformApplicationArnDev = "YOUR_IOS_SANDBOX_PLATFORM_APPLICATION_ARN";
        public const string iOSPlatformApplicationArn = "YOUR_IOS_PLATFORM_APPLICATION_ARN";

        public const string GoogleConsoleProjectId = "";
       
        /// <summary>
        /// Id, alias, name and photo of one default account; change them together so they keep
        /// describing the same account.
        /// </summary>
        internal const int DefaultId = 300001053;                                                        
        internal const string DefaultAlias = "customerservice";                                          
        internal const string DefaultAccountName = "Customer Service";                                   
        internal const string DefaultAccountPhotoUrl = "https://assets.cloud-assets.example/team/customerservice.png";   

        /// <summary>
        /// Unlike the constants, these are mutable static fields, so any code can reassign the
        /// Cognito or SNS region at run time. Both start at US West 2.
        /// </summary>
        public static Amazon.RegionEndpoint CognitoRegion = Amazon.RegionEndpoint.USWest2;
        public static Amazon.RegionEndpoint SnsRegion = Amazon.RegionEndpoint.USWest2;
       
        /// <summary>
        /// Targets for the feedback page and for the buyer and seller guide documents.
        /// </summary>
        internal const string LinkFeedback = "http://appbeta.example/";
        internal const string LinkBuyersGuide = "https://assets.content.example/presentations/buyerPresentation.pdf";
        internal const string LinkSellersGuide = "https://assets.content.example/presentations/sellerListingPresentation.pdf";


        /// <summary>
        /// Messages come in Title and Content pairs, used together as a dialog's heading and body.
        /// </summary>
        internal const string MessageUpgradeTitle = "Upgrade Required";
        internal const string MessageUpgradeContent = "This version of the app is no longer supported.  Please go to the play store and update to the latest version.";

        internal const string MessagePropertyTrackerRequiredTitle = "Property Tracker Required";
        internal const string MessagePropertyTrackerRequiredContent = "You need to be logged into Property Tracker to use this feature.";

		internal const string MessageFavoriteFailedTitle = "Favoriting error";
		internal const string MessageFavoriteFailedContent = "Please check your connection and try favorite the listing again.";

        internal const string MessageLoadAgentFailedTitle = "Loading Agent Error";
		internal const string MessageLoadAgentFailedContent = "Please check your connection and try loading agent again.";

        internal const string MessageLoadFavoriteFailedTitle = "Loading Favorites Error";
		internal const string MessageLoadFavoritesFailedContent = "Please check your connection and try loading favorites again.";

        internal const string MessageLoadListingFailedTitle = "Load Listing Error";
		internal const string MessageLoadListingFailedContent = "Please check your connection and try loading listing again.";

		internal const string MessageReloadListingFailedTitle = "Connection Issue";
		internal const string MessageReloadListingFailedContent = "Reloading listing detail failed, showing previous data instead.";

        internal const string MessageSavingFailedTitle = "Saving Failed";
		internal const string MessageSavingFailedContent = "Please check your connection and try saving again.";

        internal const string MessageDeleteFailedTitle = "Delete Failed";
        internal const string MessageDeleteFailedContent = "Please check your connection and try removing again.";

		internal const string MessageConfirmDeleteTitle = "Confirm Delete";
        internal const string MessageConfirmDeleteContent = "Are you sure you want to delete this saved search?  This is permanent and cannot be undone.";

		internal const string MessageUnsavedChangesTitle = "Unsaved Changes";
		internal const string MessageUnsavedChangesContent = "There are unsaved changes.  Would you like to save?";

        internal const string MessageNameAlreadyExistTitle = "Save Issue";
		internal const string MessageNameAlreadyExistContent = "This name already exists in the saved list, please enter a unique name.";
            
        /// <summary>
        /// The unknown-error title shows a fixed error-code text to the user.
        /// </summary>
        internal const string MessageUnknownErrorTitle = "Error Code: Mt. Baker";
		internal const string MessageUnknownErrorContent = "If this error keeps occurring then please report it in our feedback link";

        internal const string MessageSkipFirstRunTitle = "Skip";
        internal const string MessageSkipFirstRunContent = "Skip personalization?";

        internal const string MessageFirstRunCheckTitle = "Personalization";
        internal const string MessageFirstRunCheckContent = "Would you like to personalize the app?";

        internal const string MessageRemoveAgentTitle = "Remove Agent";
        internal const string MessageRemoveAgentContent = "Are you sure you want to remove your Agent from your Property Tracker Account?";

        internal const string MessageDeleteAccountTitle = "Permanently Delete Account";
        internal const string MessageDeleteAccountContent = "Are you sure you want to permanently delete this account?  This is not reversible";
        /// <summary>
        /// These two login errors are single public strings with no title pair.
        /// </summary>
        public const string MessagePropertyTrackerLoginError = "Incorrect email or password combination";
        public const string MessagePropertyTrackerVerifiedError = "Please verify your email before logging in";
    }
}
