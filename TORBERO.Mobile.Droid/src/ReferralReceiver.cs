#nullable disable
using System;
using System.Collections.Generic;
using TORBERO.Mobile.Shared;
using TORBERO.Mobile.Shared.Interfaces;
using TORBERO.Mobile.Shared.Tools;

namespace TORBERO.Mobile.Droid
{
    /// <summary>
    /// Applies the agent branding carried by the Play install referrer. The referrer is the
    /// store link's URL-encoded query, for example "utm_source=agent&amp;utm_campaign=jdoe", and
    /// the agent alias is its campaign.
    /// </summary>
    public class ReferralReceiver
    {
        public const string KeyAgentAlias = "utm_campaign";

        public static void ApplyReferrerBranding(string referrer)
        {
            var properties = new Dictionary<string, string> { { TorberoLogger.PropertyReferrer, referrer ?? string.Empty } };
            TorberoLogger.Log(TorberoLogger.MessageInstallReferralTriggered, properties);

            var alias = GetAgentAlias(referrer);
            if (string.IsNullOrEmpty(alias))
            {
                properties.Add(TorberoLogger.PropertyError, "The referrer carries no agent alias");
                TorberoLogger.Log(TorberoLogger.MessageInstallReferralErrorOccured, properties);
                return;
            }

            IMainController controller = ControllerFactory.Instance.CreateMainController();
            controller.SetReferralBranding(alias);

            properties.Add(TorberoLogger.PropertyAgentAlias, alias);
            TorberoLogger.Log(TorberoLogger.MessageInstallReferralSucceeded, properties);
        }

        /// <summary>
        /// The decoded value of the referrer's utm_campaign parameter, or null when it has none.
        /// </summary>
        public static string GetAgentAlias(string referrer)
        {
            if (string.IsNullOrEmpty(referrer))
                return null;

            foreach (var parameter in referrer.Split('&'))
            {
                var parts = parameter.Split('=', 2);
                if (parts.Length == 2 && string.Equals(Uri.UnescapeDataString(parts[0]), KeyAgentAlias, StringComparison.OrdinalIgnoreCase))
                {
                    var alias = Uri.UnescapeDataString(parts[1].Replace('+', ' ')).Trim();
                    return alias.Length > 0 ? alias : null;
                }
            }

            return null;
        }
    }
}
