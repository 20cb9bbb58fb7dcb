using Torbero.Domain.Models.Geography;

namespace Torbero.Domain.Models.Roster
{
    /// <summary>
    /// This model exists because there isn't an out of the box way to map from a raw string in the URL to the OfficeSort enum without any other predefined restrictions
    /// </summary>
    public class OfficeSearchCriteriaFromUrl : OfficeSearchCriteria
    {
        /// <summary>
        /// Lat and Lng let URL binding fill Location one coordinate at a time. Either getter
        /// returns null while Location is null.
        /// </summary>
        public decimal? Lat
        {
            get => Location?.Lat;
            set
            {
                // Null never removes Location. With no Location it does nothing; otherwise the
                // coordinate becomes 0.
                if (!value.HasValue)
                {
                    if (Location == null)
                    {
                        return;
                    }

                    Location.Lat = 0;
                    return;
                }

                // A value with no Location creates one, so lat=47.6 alone yields a LatLong with
                // Lat 47.6.
                if (Location == null)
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
                if (!value.HasValue)
                {
                    if (Location == null)
                    {
                        return;
                    }

                    Location.Lng = 0;
                    return;
                }

                if (Location == null)
                {
                    Location = new LatLong();
                }

                Location.Lng = value.Value;
            }
        }
    }
}
