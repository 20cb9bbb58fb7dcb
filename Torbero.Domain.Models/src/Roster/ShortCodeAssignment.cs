namespace Torbero.Domain.Models.Roster
{
    using System.Text;

    /// <summary>
    /// RES response to select ShortCodeReservation or ShortCodeDisplay
    /// </summary>
    public class ShortCodeAssignment
    {
        /// <summary>
        /// Virtual, so a subclass may override how the code is read or written.
        /// </summary>
        public virtual int Code { get; set; }

        /// <summary>
        /// IF this short code has been reserved for a listing ID, provide it here
        /// </summary>
        public int? ListingId { get; set; }

        /// <summary>
        /// If this short code has not been reserved to a listing then the MDS Account.Id of the owning Account will be returned
        /// </summary>
        public int? OwnerId { get; set; }

        /// <summary>
        /// ShortCodeReservation and ShortCodeDisplay append their fields after these lines, so this
        /// output always comes first.
        /// </summary>
        public override string ToString()
        {
            var s = new StringBuilder();
            s.AppendLine(base.ToString());
            s.AppendLine($"{nameof(Code)}: {Code}");
            s.AppendLine($"{nameof(ListingId)}: {ListingId}");
            s.AppendLine($"{nameof(OwnerId)}: {OwnerId}");
            return s.ToString();
        }
    }
}
