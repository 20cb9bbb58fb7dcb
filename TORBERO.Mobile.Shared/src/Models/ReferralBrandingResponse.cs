/*
 * Referral branding result: a branding id and broker alias, with OS type, OS version and user
 * agent fields, where OsType may be absent.
 */
namespace TORBERO.Mobile.Shared.Models {
    public class ReferralBrandingResponse
    {
        public string BrandingId { get; set; }
        public string BrokerAlias { get; set; }

        public int? OsType { get; set; }
        public string OsVersion { get; set; }
        public string UserAgent { get; set; }
    }
}
