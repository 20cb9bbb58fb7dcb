namespace Torbero.Domain.Models.Roster
{
    using Contracts;

    public class OfficeMlsMember : ICoded
    {
        /// <summary>
        /// Mls starts null, so read it with a null check.
        /// </summary>
        public MlsSelection Mls { get; set; }

        /// <summary>
        /// Office Code takes the place of MLS UserCode when a portal account is issued 
        /// by the given MLS for a given Office
        /// </summary>
        public string Code { get; set; }
    }
}
