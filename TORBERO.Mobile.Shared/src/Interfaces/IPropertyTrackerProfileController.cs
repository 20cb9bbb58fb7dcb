/*
 * Contract for the property tracker profile screen: it holds editable name, contact and address
 * fields plus notification channel toggles, and exposes agent details. SaveProfile sends the
 * edited fields. RemoveAgent and RemoveAccount are separate calls, each paired with a confirmation
 * dialog message and an enabled flag.
 */
using System.Threading.Tasks;
using TORBERO.Mobile.Shared.Models;
using TORBERO.Mobile.Shared.Resources;

namespace TORBERO.Mobile.Shared.Interfaces
{
    public interface IPropertyTrackerProfileController : ILogger
    {
        bool IsDarkMode { get; }
        
        bool NotificationEnabled { get; set; }
        
        bool NotificationEmailChecked { get; set; }
        
        bool NotificationSmsChecked { get; set; }
        
        bool NotificationPushChecked { get; set; }
        
        bool IsBranded { get; }
        
        bool IsRemoveAgentEnabled { get; }
        
        bool IsDeleteAccountEnabled { get; }
        
        string FirstName { get; set; }

        string LastName { get; set; }

        string PhoneNumber { get; set; }

        string Address { get; set; }

        string City { get; set; }

        string State { get; set; }

        string Zip { get; set; }

        string AgentName { get; }

        string AgentPhotoUri { get; }

        string AgentPhoneNumber { get; }

        string AgentEmail { get; }

        DialogMessage RemoveAgentConfirmationDialogMessage { get; }

        DialogMessage DeleteAccountConfirmationDialogMessage { get; }
        
        Task<ApiResponse> SaveProfile();

        Task<ApiResponse> RemoveAgent();

        Task<ApiResponse> RemoveAccount();
    }
}
