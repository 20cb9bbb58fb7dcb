/*
 * Contract for an agent screen that loads one account, by alias or by numeric id, into Account,
 * and exposes display flags alongside ILogger's log properties.
 */
using System.Threading.Tasks;
using TORBERO.Mobile.Shared.Models;

namespace TORBERO.Mobile.Shared.Interfaces
{
    public interface IAgentController : ILogger
    {
        CompatAccount Account { get; }
        
        bool IsDarkMode { get; }
        
        bool IsMyAgent { get; set; }
        
        bool IsPropertyTrackerEnabled { get; }
        
        bool ShowConnectedSwitch { get; }

        Task LoadAccount(string alias);
        
        Task LoadAccount(int id);
    }
}
