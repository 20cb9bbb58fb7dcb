/*
 * Produces a trimmed copy of a Listing for summary views by building a new Listing and copying a
 * fixed set of fields from the source; any member not listed keeps the new Listing's default
 * value. The projection holds no state, so one instance can serve any number of listings.
 */
namespace Torbero.Domain.Models.RealEstate.Projections
{
    public class ListingSummaryProjection : IDomainProjection<Listing>
    {
        public Listing ProjectNew(Listing listing)
        {
            // MainPhoto is the one member passed through Clone; all others are assigned as-is from
            // the source. To expose another field in summary results, add it to this initializer,
            // since fields left out reach callers as defaults.
            var result = new Listing
            {
                Id = listing.Id,
                MlsListingId = listing.MlsListingId,
                Location = listing.Location,
                Acreage = listing.Acreage,
                Address = listing.Address,
                BankOwned = listing.BankOwned,
                Baths = listing.Baths,
                Beds = listing.Beds,
                DbAddTime = listing.DbAddTime,
                CourtesyOf = listing.CourtesyOf,
                CDom = listing.CDom,
                Dom = listing.Dom,
                Fireplaces = listing.Fireplaces,
                Garage = listing.Garage,
                GarageSpaces = listing.GarageSpaces,
                ParkingSpaces = listing.ParkingSpaces,
                IconKey = listing.IconKey,
                ListDate = listing.ListDate,
                LotSize = listing.LotSize,
                MainPhoto = listing.MainPhoto.Clone(),
                Price = listing.Price,
                Status = listing.Status,
                StatusName = listing.StatusName,
                PropertyType = listing.PropertyType,
                ShortCode = listing.ShortCode,
                Sqft = listing.Sqft,
                Showings = listing.Showings,
                NewOnMarket = listing.NewOnMarket,
                YearBuilt = listing.YearBuilt,
                UpdateDate = listing.UpdateDate,
                ListPrice = listing.ListPrice,
                PendingDate = listing.PendingDate,
                StatusDate = listing.StatusDate,
                SoldData = listing.SoldData
            };
            return result;
        }
    }
}
