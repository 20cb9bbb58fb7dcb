/*
 * Contract for property tracker accounts: login, sign-up, password reset, logout and
 * notification-token registration. It also covers choosing between local and property tracker
 * branding and clearing cached listings or branding. The selection methods set a choice, and
 * SaveBrandingSelection persists it as a separate step.
 */
using System.Threading.Tasks;
using TORBERO.Mobile.Shared.Models;

namespace TORBERO.Mobile.Shared.Interfaces
{
    public interface IPropertyTrackerController : ILogger
    {
        bool IsDarkMode { get; }
        
        bool IsDisambiguation { get; }
        
        bool IsLocalBrandingSelected { get; }
        
        bool IsPropertyTrackerBrandingSelected { get; }

        /// <summary>
        /// Nullable, so a missing branding account can be told apart from an id of 0.
        /// </summary>
        int? BrandingAccountId { get; }
        
        string Name { get; }
        
        string PasswordMismatchMessage { get; }
        
        string UserAgent { get; set; }
        
        CompatAccount LocalBranding { get; }
        
        CompatAccount BrandingAccount { get; }

        void ClearBranding();

        void ClearCachedListings();

        void Logout();

        void SelectLocalBranding();

        void SelectPropertyTrackerBranding();

        void SaveBrandingSelection();

        void SendNotificationToken(string deviceToken, string deviceId);

        Task<ApiResponse> Login(string username, string password);

        Task<ApiResponse> SignUp(string username, string password);

        Task<ApiResponse> SendPasswordResetLink(string username);
    }
}
