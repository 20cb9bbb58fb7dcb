/*
 * Back-office user profile that layers personal names, business name, display text, office aliases
 * and id lists on the shared account fields. Offices are referenced by alias, with one primary
 * alias and any number of secondary ones. ToString writes the base account lines first, then every
 * field here. Each collection is flattened through the utility's comma-separated helper.
 */
using System.Collections.Generic;
using System.Text;
using Torbero.Utility;

namespace Torbero.Domain.Models.Roster.BackOffice
{
    public class BackOfficeUser : BackOfficeAccount
    {
        public string FirstName { get; set; } = string.Empty;
        
        public string MiddleName { get; set; } = string.Empty;

        public string LastName { get; set; } = string.Empty;

        public string DoingBusinessAs { get; set; } = string.Empty;

        public bool IsPublic { get; set; }

        public string TagLine { get; set; } = string.Empty;

        public string Title { get; set; } = string.Empty;

        /// <summary>
        /// Unlike the other strings here it has no default, so it stays null until set; string
        /// interpolation prints null as nothing.
        /// </summary>
        public string PrimaryOfficeAlias { get; set; }

        /// <summary>
        /// The four collections below default to empty arrays, so a freshly built user renders them
        /// without any setup.
        /// </summary>
        public IEnumerable<string> SecondaryOfficeAliasList { get; set; } = new string[] { };

        public IEnumerable<int> DesignationIdList { get; set; } = new int[] { };

        public IEnumerable<int> LanguageIdList { get; set; } = new int[] { };

        public IEnumerable<MlsMembership> MlsMembership { get; set; } = new MlsMembership[] { };

        /// <summary>
        /// Gets a string representation of the BackOfficeUser.
        /// </summary>
        public override string ToString()
        {
            var sb = new StringBuilder();

            sb.AppendLine(base.ToString());
            sb.AppendLine($"{nameof(IsPublic)}: {IsPublic}");
            sb.AppendLine($"FirstName: {FirstName}");
            sb.AppendLine($"MiddleName: {MiddleName}");
            sb.AppendLine($"LastName: {LastName}");
            sb.AppendLine($"DoingBusinessAs: {DoingBusinessAs}");
            sb.AppendLine($"TagLine: {TagLine}");
            sb.AppendLine($"Title: {Title}");
            sb.AppendLine($"PrimaryOfficeAlias: {PrimaryOfficeAlias}");
            sb.AppendLine($"SecondaryOfficeAliasList: {SecondaryOfficeAliasList.ToCommaSeparatedValues()}");
            sb.AppendLine($"DesignationIdList: {DesignationIdList.ToCommaSeparatedValues()}");
            sb.AppendLine($"LanguageIdList: {LanguageIdList.ToCommaSeparatedValues()}");
            sb.AppendLine($"MlsMembership: {MlsMembership.ToCommaSeparatedValues()}");

            return sb.ToString();
        }
    }
}
