/*
 * Groups a district's elementary, middle and high school with any further schools; OtherSchools
 * defaults to an empty array rather than null.
 */
namespace Torbero.Domain.Models.RealEstate
{
    using System.Collections.Generic;

    public class SchoolDistrict
    {
        public string Name { get; set; }

        public School ElementarySchool { get; set; }

        public School MiddleSchool { get; set; }

        public School HighSchool { get; set; }

        public IEnumerable<School> OtherSchools { get; set; } = new School[] { };

        public string GreatSchoolsUrl { get; set; }
    }
}
