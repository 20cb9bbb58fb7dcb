/*
 * Option flags for the public search, with default coordinates and empty within and session-token
 * strings. AccountTypes maps only three flags: brokers to User, plus offices and teams. The
 * listings, places and schools flags are read elsewhere, not here. ToString joins each value with
 * newlines.
 */
using Torbero.Domain.Models.Roster;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Torbero.Domain.Models.Autocomplete
{
    public class PublicAutocompleteOptions
    {
        public bool brokers { get; set; }
        public double latitude { get; set; } = 47.61;
        public double longitude { get; set; } = -122.2;
        public bool listings { get; set; }
        public bool offices { get; set; }
        public bool places { get; set; }
        public bool schools { get; set; }
        public bool teams { get; set; }
        public string within { get; set; } = string.Empty;
        public string sessionToken { get; set; } = string.Empty;

        /// <summary>
        /// Returns a new list on each read in the order User, Office, Team; with brokers and teams
        /// set it gives User, Team. It is skipped by data-contract serialization.
        /// </summary>
        [IgnoreDataMember]
        public IEnumerable<AccountType> AccountTypes
        {
            get
            {
                var sT = new List<AccountType>();
                if (brokers) sT.Add(AccountType.User);
                if (offices) sT.Add(AccountType.Office);
                if (teams) sT.Add(AccountType.Team);
                return sT;
            }
        }

        public override string ToString()
        {
            return string.Join("\n", new string[]
            {
                base.ToString(),
                $"{nameof(brokers)}: {brokers}",
                $"{nameof(latitude)}: {latitude}",
                $"{nameof(longitude)}: {longitude}",
                $"{nameof(listings)}: {listings}",
                $"{nameof(offices)}: {offices}",
                $"{nameof(places)}: {places}",
                $"{nameof(schools)}: {schools}",
                $"{nameof(teams)}: {teams}",
                "within: " + within,
                "sessionToken: " + sessionToken,
            });
        }
    }
}
