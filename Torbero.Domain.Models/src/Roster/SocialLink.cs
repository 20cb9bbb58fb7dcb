namespace Torbero.Domain.Models.Roster
{
    /// <summary>
    /// In Spark, <see cref="Account.SocialLinks"/> collection contained obsolete route of
    /// tumblr sharing and so selects were limited to SocialTypeId = 2, 4, 5
    /// to select or remove particular links
    /// </summary>
    public class SocialLink
    {
        public int Id { get; set; }

        /// <summary>
        /// Matches the number of a SocialType value. SocialMedia reads and writes links by this
        /// number.
        /// </summary>
        public int SocialTypeId { get; set; }

        public string Url { get; set; }
    }
}
