namespace Torbero.Domain.Models.Geography
{
    /// <summary>
    /// Format strings for string.Format; 3960 is the earth radius in miles, so the result is in
    /// miles.
    /// </summary>
    public static class SqlValue
    {
        /// <summary>
        /// {0} : Origin Latitude
        /// {1} : Origin Longitude
        /// {2} : Distance in miles
        /// 
        /// Use this when you also have a WHERE condition such as HAVING
        /// </summary>
        public const string DistanceInMiles =
  @"  (3960 *  acos(cos(radians({0})) *  cos(radians(Latitude)) * cos(radians(Longitude) - radians({1})) + sin(radians({0})) * sin(radians(Latitude)))) ";

        /// <summary>
        /// Same expression as DistanceInMiles, compared against {2}; at origin latitude 0 and a
        /// point one degree of longitude away it gives about 69 miles.
        /// </summary>
        public const string DistanceCondition =
  @"  (3960 *  acos(cos(radians({0})) *  cos(radians(Latitude)) * cos(radians(Longitude) - radians({1})) + sin(radians({0})) * sin(radians(Latitude))))  < {2}";
    }
}
