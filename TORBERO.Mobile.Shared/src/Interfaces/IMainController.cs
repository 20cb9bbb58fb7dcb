/*
 * Contract for the main screen: it tracks the current ScreenType, exposes user, share and
 * guide-link text, theme and mode flags and branding, and offers referral branding by alias,
 * saved-search lookup by id and logout. CurrentState is both readable and settable, so the caller
 * can switch screens through it.
 */
using System.Threading.Tasks;
using TORBERO.Mobile.Shared.Models;
using TORBERO.Mobile.Shared.Resources;

namespace TORBERO.Mobile.Shared.Interfaces
{
    public interface IMainController : ILogger
    {
        ScreenType CurrentState { get; set; }
        
        bool IsDarkMode { get; }
        
        bool IsDevMode { get; }
        
        bool IsPropertyTrackerEnabled { get; }
        
        bool IsSearchOnStartUp { get; }
        
        bool ShouldShowFirstRunDialog { get; }
        
        string LaunchMessage { get; }
        
        string ShareSubject { get; }
        
        string ShareText { get; }
        
        string UserName { get; }
        
        string UserEmail { get; }
        
        string BuyersGuideLink { get; }
        
        string SellersGuideLink { get; }
        
        string FeedbackLink { get; }

        CompatAccount BrandingAccount { get; }
        
        void SetReferralBranding(string alias);

        CompatSavedSearch GetSavedSearch(int savedSearchId);

        /// <summary>
        /// Message shown for the first-run check; ShouldShowFirstRunDialog reports whether to show
        /// it.
        /// </summary>
        DialogMessage FirstRunCheckMessage { get; }

        Task Logout();
    }
}
