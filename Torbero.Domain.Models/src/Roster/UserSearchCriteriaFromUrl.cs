/*
 * User search criteria with flat Lat and Lng values that read and write the inherited Location, so
 * coordinates arriving as separate fields fill one LatLong. The getters return null while Location
 * is null. A non-null set creates Location on first use.
 */
using Torbero.Domain.Models.Geography;

namespace Torbero.Domain.Models.Roster
{
    public class UserSearchCriteriaFromUrl : UserSearchCriteria
    {
        public decimal? Lat 
        {
            get => Location?.Lat;
            set
            {
                // Null leaves a missing Location absent but zeroes the coordinate of an existing
                // one, so Lat = null after Lat = 5 reads back 0, not null.
                if(value == null)
                {
                    if(Location == null)
                    {
                        return;
                    }

                    Location.Lat = 0;
                    return;
                }

                if(Location == null)
                {
                    Location = new LatLong();
                }

                Location.Lat = value.Value;
            }
        }

        public decimal? Lng 
        {
            get => Location?.Lng;
            set
            {
                // Same null rule as Lat: only an existing Location is touched.
                if(value == null)
                {
                    if(Location == null)
                    {
                        return;
                    }

                    Location.Lng = 0;
                    return;
                }

                if(Location == null)
                {
                    Location = new LatLong();
                }

                Location.Lng = value.Value;
            }
        }
    }
}
