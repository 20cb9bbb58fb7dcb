/*
 * Contract for editing search criteria in place through Criteria, then saving or resetting them.
 */
using TORBERO.Mobile.Shared.Models;

namespace TORBERO.Mobile.Shared.Interfaces
{
    public interface ICriteriaController : ILogger
    {
        bool IsDarkMode { get; }
        
        CompatSearchCriteria Criteria { get; }
        
        void SaveCriteria();

        void ResetCriteria();
    }
}
