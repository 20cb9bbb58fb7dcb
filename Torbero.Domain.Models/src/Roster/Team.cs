/*
 * Team security account that fixes its account type to Team. It adds a tag line, a market area, an
 * office id, designations, languages and member selections, where each member is a TeamSelection
 * carrying a role. ToString appends these fields to SecurityAccount's text and flattens the three
 * collections with the utility's comma-separated helper.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Torbero.Domain.Models.Meta;
using Torbero.Utility;

namespace Torbero.Domain.Models.Roster
{
    public class Team : SecurityAccount
    {
        /// <summary>
        /// Identifies this record by it's derived type.
        /// </summary>
        public override AccountType Type { get { return AccountType.Team; } }

        public string TagLine { get; set; }

        public String MarketArea { get; set; }

        /// <summary>
        /// Plain int with no default, so a team whose office was never set reports 0.
        /// </summary>
        public Int32 TeamOfficeId { get; set; }

        public List<Designation> Designations { get; set; } = new List<Designation>();

        public List<Language> Languages { get; set; } = new List<Language>();

        public IEnumerable<TeamSelection> Members { get; set; } = new TeamSelection[] { };

        /// <summary>
        /// Gets a string representation of the Team.
        /// </summary>
        public override string ToString()
        {
            var sb = new StringBuilder();

            sb.AppendLine(base.ToString());
            sb.AppendLine($"TagLine: {TagLine}");
            sb.AppendLine($"MarketArea: {MarketArea}");
            sb.AppendLine($"{nameof(TeamOfficeId)}: {TeamOfficeId}");
            sb.AppendLine($"Designations: {Designations.ToCommaSeparatedValues()}");
            sb.AppendLine($"Languages: {Languages.ToCommaSeparatedValues()}");
            sb.AppendLine($"Members: {Members.ToCommaSeparatedValues()}");

            return sb.ToString();
        }
    }
}
