using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.Json.Serialization;
using Torbero.Domain.Models.Meta;
using Torbero.Domain.Models.ThirdParty;
using Torbero.Utility;

namespace Torbero.Domain.Models.Roster
{
    /// <summary>
    /// An agent that has a profile.
    /// </summary>
    public class User : UserAccount
    {
        public string FirstName { get; set; } = string.Empty;

        public string MiddleName { get; set; } = string.Empty;

        public string LastName { get; set; } = string.Empty;

        public string DoingBusinessAs { get; set; } = string.Empty;

        public IEnumerable<Designation> Designations { get; set; } = new List<Designation>();

        public IEnumerable<Language> Languages { get; set; } = new List<Language>();

        public IEnumerable<MlsAgency> MlsAgency { get; set; } = new List<MlsAgency>();

        public IEnumerable<IntegrationValue> IntegrationValues { get; set; } = new IntegrationValue[] { };
 
        public User()
        {
            // Records the base UserAccount type name rather than User, so a User is tagged with
            // the same resource type as a plain user account.
            ResourceTypeName = typeof(UserAccount).FullName;
        }

        /// <summary>
        /// Custom getter logic to automatically build the name.
        /// </summary>
        public override string Name
        {
            // Falls back to "First Last" only when DoingBusinessAs is null or whitespace; with
            // both names empty the result is a single space.
            get
            {
                if(!string.IsNullOrWhiteSpace(DoingBusinessAs))
                {
                    return DoingBusinessAs;
                }

                return $"{FirstName} {LastName}";
            }
            // Assignments are discarded because the name is always derived, so setting Name in an
            // initializer has no effect.
            set { }
        }

        /// <summary>
        /// Derived class implementation of the location that this intity primarily belongs to.
        /// </summary>
        public override string LocationName
        {
            get
            {
                // An empty string, not null, is returned when there is no office list or no
                // primary office with an Office set.
                if(OfficeMembers == null)
                {
                    return string.Empty;
                }

                // Select the primary office of the user.
                var office = OfficeMembers.Where(o => o.IsPrimaryOffice).FirstOrDefault();

                if(office?.Office == null)
                {
                    return string.Empty;
                }

                return office.Office.Name;
            }
            // Ignored on purpose; the location always comes from the primary office membership.
            set { }
        }

        public String MarketArea { get; set; }

        public String TagLine { get; set; }

        public String Title { get; set; }

        /// <summary>
        /// ID of the user type assigned to this user in the external realty system.
        /// </summary>
        public int ZalnetorUserTypeId { get; set; }

        /// <summary>
        /// Creates a version of the user that only contains fields intended to supplement lists.
        /// </summary>
        public User ToListProjection()
        {
            // Copies only list-display fields; collections keep their empty defaults and office
            // memberships are not carried over, so LocationName on the copy is empty.
            return new User
            {
                Name = this.Name,
                FirstName = this.FirstName,
                MiddleName = this.MiddleName,
                LastName = this.LastName,
                DoingBusinessAs = this.DoingBusinessAs,
                Title = this.Title,
                TagLine = this.TagLine,
                Id = this.Id,
                Alias = this.Alias,
                IsActive = this.IsActive,
                IsDeleted = this.IsDeleted,
                HasImage = this.HasImage,
                ImageUrl = this.ImageUrl
            };
        }

        /// <summary>
        /// Gets a string representation of the User.
        /// </summary>
        public override string ToString()
        {
            var sb = new StringBuilder();

            sb.AppendLine(base.ToString());
            sb.AppendLine($"FirstName: {FirstName}");
            sb.AppendLine($"LastName: {LastName}");
            sb.AppendLine($"IntegrationValues: {IntegrationValues.ToCommaSeparatedValues()}");

            return sb.ToString();
        }
    }
}
