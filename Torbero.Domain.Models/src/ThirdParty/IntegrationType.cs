namespace Torbero.Domain.Models.ThirdParty
{
    /// <summary>
    /// Unknown is 0, so an unset IntegrationType means the vendor is outside this experiment. Add
    /// new kinds at the end, because each member's number depends on its position.
    /// </summary>
    public enum IntegrationType
    {
        Unknown,                    // When outside of this experiment.
        erelo,                      // "If this vendor was configured, and then there was a code fragment created to support that vendor."
        ZillowEmail,                // "If this vendor was configured, and then it was explicitly integrated into our system using something other than a code fragment."
        HasBuyside,                 // "If we have a contractual relationship with this vendor, and then we had to build something out explicitly for them, using legacy code patterns."
    }
}
