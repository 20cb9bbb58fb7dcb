/*
 * Builds placeholder User, Office and Location instances with fixed sample values. Office calls
 * Location(), so each office gets its own new location rather than a shared one.
 */
namespace Torbero.Domain.Models.Roster
{
    using System.Collections.Generic;

    public class DefaultFactory : IDefaultFactory
    {
        public User User()
        {
            return new User
            {
                EmailAddresses = new List<EmailAddress>(),
                HasImage = false,
                FirstName = "Jordan",
                LastName = "Sample",
                MiddleName = "Q."
            };
        }

        public Office Office()
        {
            // HasImage is false, so SetImageUrl on this office leaves ImageUrl null; the contact
            // lists start empty, not null.
            return new Office
            {
                HasImage = false,
                EmailAddresses = new List<EmailAddress>(),
                Links = new List<Link>(),
                Location = Location(),
                Name = "Springfield Main",
                Phones = new List<Phone>()
            };
        }

        public Location Location()
        {
            return new Location
            {
                Address = "100 Sample Ave",
                Address2 = "Suite 200",
                City = "Springfield",
                StateCode = "WA",
                Zip = "00000"
            };
        }
    }
}
