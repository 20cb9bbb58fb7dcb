/*
 * Contract for the first-run flow: it looks up agent suggestions from search text, applies
 * branding by agent id and exposes login, branding and skip-dialog state.
 */
using System.Threading.Tasks;
using TORBERO.Mobile.Shared.Handlers;
using TORBERO.Mobile.Shared.Models;
using TORBERO.Mobile.Shared.Resources;

namespace TORBERO.Mobile.Shared.Interfaces
{
    public interface IFirstRunController : ILogger
    {
        bool IsLoggedInPropertyTracker { get; }
        
        bool IsBranded { get; }
        
        DialogMessage SkipDialog { get; }

        Task<ApiResponse> SetAgentBranding(int agentId);
        
        Task<SuggestionHandler> GetAgentSuggestions(string search);
    }
}
