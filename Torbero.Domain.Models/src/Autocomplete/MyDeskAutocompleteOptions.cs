/*
 * Option flags for the desk search. Company, Offices, Teams and Users choose which account types
 * to search. Listings and IsPublic are not part of AccountTypes, and CheckAccess defaults to true.
 * ToString lists every flag.
 */
using Torbero.Domain.Models.Roster;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Text;

namespace Torbero.Domain.Models.Autocomplete
{
    public class MyDeskAutocompleteOptions
    {
        public bool Company { get; set; }
        public bool Listings { get; set; }
        public bool Offices { get; set; }
        public bool Teams { get; set; }
        public bool Users { get; set; }
        public bool IsPublic { get; set; }

        /// <summary>
        /// Rebuilt on each enumeration as Company, Office, Team, User, keeping only enabled flags,
        /// and skipped by data-contract serialization. With Teams and Users set it yields Team,
        /// User.
        /// </summary>
        [IgnoreDataMember]
        public IEnumerable<AccountType> AccountTypes
        {
            get
            {
                if (Company) yield return AccountType.Company;
                if (Offices) yield return AccountType.Office;
                if (Teams) yield return AccountType.Team;
                if (Users) yield return AccountType.User;
            }
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(base.ToString());
            sb.AppendLine($"{nameof(Company)}: {Company}");
            sb.AppendLine($"{nameof(Listings)}: {Listings}");
            sb.AppendLine($"{nameof(Offices)}: {Offices}");
            sb.AppendLine($"{nameof(Teams)}: {Teams}");
            sb.AppendLine($"{nameof(Users)}: {Users}");
            sb.AppendLine($"{nameof(IsPublic)}: {IsPublic}");
            sb.AppendLine($"{nameof(CheckAccess)}: {CheckAccess}");

            return sb.ToString();
        }

        public bool CheckAccess { get; set; } = true;
    }
}
