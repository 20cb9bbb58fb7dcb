/*
 * Contract for search suggestions: it fetches suggestions for input text and keeps a recent list
 * that AddToRecent adds to.
 */
using System.Threading.Tasks;
using TORBERO.Mobile.Shared.Handlers;
using TORBERO.Mobile.Shared.Models;

namespace TORBERO.Mobile.Shared.Interfaces
{
    public interface IPersistentSearchController : ILogger
    {
        SuggestionHandler RecentSuggestions { get; }
        
        Task<SuggestionHandler> GetSuggestions(string search);

        void AddToRecent(Suggestion suggestion);
    }
}
