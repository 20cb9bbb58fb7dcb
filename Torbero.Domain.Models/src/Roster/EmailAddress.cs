namespace Torbero.Domain.Models.Roster
{
    /// <summary>
    /// All flags default to false, so a new address is neither public nor verified.
    /// </summary>
    public class EmailAddress
    {
        public int Id { get; set; }

        /// <summary>
        /// Account.TorberoEmailAddress searches this value for the brokerage domain.
        /// </summary>
        public string Email { get; set; }

        /// <summary>
        /// Flag if appropriate for display in a public setting.
        /// Some contacts use an address that shouldn't be published
        /// </summary>
        public bool PublicDisplay { get; set; }

        /// <summary>
        /// Returns a flag indicating whether the email address can receive messages
        /// </summary>
        public bool IsVerified { get; set; }

        /// <summary>
        /// Returns a flag indicating whether email from the Online Broker
        /// will be included in conversations
        /// </summary>
        public bool OnlineBrokerCc { get; set; }
    }
}
