#nullable disable
using TORBERO.Mobile.Shared;
using TORBERO.Mobile.Shared.Interfaces;

namespace TORBERO.Mobile.Droid
{
    /// <summary>
    /// Applies the agent branding carried by the Play install referrer.
    /// </summary>
    public class ReferralReceiver
    {
        public static void ApplyReferrerBranding(string referrer)
        {
            IMainController controller = ControllerFactory.Instance.CreateMainController();
        }
    }
}
