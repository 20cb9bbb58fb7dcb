using System.Threading.Tasks;
using Torbero.Domain.Models.Api;
using TORBERO.Mobile.Shared.Interfaces;
using TORBERO.Mobile.Shared.Models;

namespace TORBERO.Mobile.Shared.Handlers;

public partial class TestServiceClient : IServiceClient
{
    /// <summary>
    /// Test double for IServiceClient: parameters are ignored, and each call waits DelayTime before
    /// returning an empty string.
    /// </summary>
    public async Task<string> OfficeSearch(TrackingSession session, MapParameters mapParameters)
    {
        await Task.Delay(DelayTime);
        return string.Empty;
    }

    /// <summary>
    /// Ignores userName and os.
    /// </summary>
    public async Task<string> RegisterAppInstallationAsync(string userName, MobileOS os)
    {
        await Task.Delay(DelayTime);
        return string.Empty;
    }
}
