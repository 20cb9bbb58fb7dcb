/*
 * Property types by stored id; Listing defaults to Unknown, 0.
 */
namespace Torbero.Domain.Models.RealEstate
{
    public enum PropertyType
    {
        Unknown = 0,
        Residential = 1,
        CommercialSale = 2,
        CommercialLease = 3,
        Land = 231,
        Rental = 232
    }
}
