namespace Torbero.Domain.Models.Roster
{
    /// <summary>
    /// Response for user found search.
    /// </summary>
    public class UserFound 
    {
        /// <summary>
        /// Gets or sets distance in miles.
        /// </summary>
        public decimal? DistanceInMiles { get; set; } = null;
        
        /// <summary>
        /// Gets or sets profile.
        /// </summary>
        public User Profile { get; set; } = null;
    }
}
