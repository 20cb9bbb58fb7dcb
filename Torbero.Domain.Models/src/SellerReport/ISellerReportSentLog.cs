using System;

namespace Torbero.Domain.Models.SellerReport
{
    /// <summary>
    /// A log of seller report that were sent to a contact. SellerReportGuid is the permanant GUID
    /// reference, not the bit.ly GUID.
    /// </summary>
    public interface ISellerReportSentLog
    {
        /// <summary>
        /// This is the permanent report Guid, not the short-link one.
        /// </summary>
        Guid SellerReportGuid { get; set; }
        string ContactGuid { get; set; }
        DateTimeOffset Sent { get; set; }
    }
}
