/*
 * Holds one agent as a multiple listing service records it: name parts, the service's id and user
 * code, and an optional roster account id.
 */
using Torbero.Domain.Models.Contracts;

namespace Torbero.Domain.Models.RealEstate
{
    public class MultipleListingServiceAgent : IIdentifiable<int>
    {
        public int Id { get; set; }

        public string FirstName { get; set; }


        public string LastName { get; set; }

        public string MiddleName { get; set; }

        public int MlsId { get; set; }

        public string MlsUserCode { get; set; }

        public int? RosterUserAccountId { get; set; }
    }
}
