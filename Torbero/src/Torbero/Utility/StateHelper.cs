/*
 * Parses US state and territory input given either as a two-letter postal code or as a full name.
 * A fixed table of code and name pairs is indexed twice at construction, once by code and once by
 * name, both ignoring case. TryParseState looks up the trimmed input in the code index first and
 * then in the name index. After construction an instance holds only these indexes, which are never
 * changed.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Torbero.Utility
{
    public class StateHelper
    {
        /// <summary>
        /// Every Code and every Name here must be unique ignoring case, because the constructor
        /// builds dictionaries keyed on each and ToDictionary throws ArgumentException on a
        /// duplicate key. No name is two letters long, so a code and a name never compete for the
        /// same input.
        /// </summary>
        private readonly (string Code, string Name)[] states = new (string Code, string Name)[]
        {
            (Code: "AL", Name: "Alabama"),
            (Code: "AK", Name: "Alaska"),
            (Code: "AZ", Name: "Arizona"),
            (Code: "AR", Name: "Arkansas"),
            (Code: "CA", Name: "California"),
            (Code: "CO", Name: "Colorado"),
            (Code: "CT", Name: "Connecticut"),
            (Code: "DE", Name: "Delaware"),
            (Code: "FL", Name: "Florida"),
            (Code: "GA", Name: "Georgia"),
            (Code: "HI", Name: "Hawaii"),
            (Code: "ID", Name: "Idaho"),
            (Code: "IL", Name: "Illinois"),
            (Code: "IN", Name: "Indiana"),
            (Code: "IA", Name: "Iowa"),
            (Code: "KS", Name: "Kansas"),
            (Code: "KY", Name: "Kentucky"),
            (Code: "LA", Name: "Louisiana"),
            (Code: "ME", Name: "Maine"),
            (Code: "MD", Name: "Maryland"),
            (Code: "MA", Name: "Massachusetts"),
            (Code: "MI", Name: "Michigan"),
            (Code: "MN", Name: "Minnesota"),
            (Code: "MS", Name: "Mississippi"),
            (Code: "MO", Name: "Missouri"),
            (Code: "MT", Name: "Montana"),
            (Code: "NE", Name: "Nebraska"),
            (Code: "NV", Name: "Nevada"),
            (Code: "NH", Name: "New Hampshire"),
            (Code: "NJ", Name: "New Jersey"),
            (Code: "NM", Name: "New Mexico"),
            (Code: "NY", Name: "New York"),
            (Code: "NC", Name: "North Carolina"),
            (Code: "ND", Name: "North Dakota"),
            (Code: "OH", Name: "Ohio"),
            (Code: "OK", Name: "Oklahoma"),
            (Code: "OR", Name: "Oregon"),
            (Code: "PA", Name: "Pennsylvania"),
            (Code: "RI", Name: "Rhode Island"),
            (Code: "SC", Name: "South Carolina"),
            (Code: "SD", Name: "South Dakota"),
            (Code: "TN", Name: "Tennessee"),
            (Code: "TX", Name: "Texas"),
            (Code: "UT", Name: "Utah"),
            (Code: "VT", Name: "Vermont"),
            (Code: "VA", Name: "Virginia"),
            (Code: "WA", Name: "Washington"),
            (Code: "WV", Name: "West Virginia"),
            (Code: "WI", Name: "Wisconsin"),
            (Code: "WY", Name: "Wyoming"),
            (Code: "AS", Name: "American Samoa"),
            (Code: "DC", Name: "District of Columbia"),
            (Code: "FM", Name: "Federated States of Micronesia"),
            (Code: "GU", Name: "Guam"),
            (Code: "MH", Name: "Marshall Islands"),
            (Code: "MP", Name: "Northern Mariana Islands"),
            (Code: "PW", Name: "Palau"),
            (Code: "PR", Name: "Puerto Rico"),
            (Code: "VI", Name: "Virgin Islands")
        };

        private Dictionary<string, (string Code, string Name)> AbbrToStateDict { get; }
        private Dictionary<string, (string Code, string Name)> NameToStateDict { get; }

        public StateHelper()
        {
            // OrdinalIgnoreCase makes "ny", "Ny" and "NY" the same key, and likewise "new york" in
            // the name index.
            AbbrToStateDict = states.ToDictionary(state => state.Code, state => state, StringComparer.OrdinalIgnoreCase);
            NameToStateDict = states.ToDictionary(state => state.Name, state => state, StringComparer.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Unlike most TryParse methods, a null value throws instead of returning false. Example: "
        /// tx " trims to "tx", matches code TX and sets state to ("TX", "Texas"); "rhode island"
        /// misses the code index and hits the name index; "Rhode  Island" with two inner spaces
        /// matches neither, so state is null and the result is false.
        /// </summary>
        public bool TryParseState(string value, out (string Code, string Name)? state)
        {
            if (value == null)
            {
                throw new ArgumentNullException(nameof(value));
            }

            value = value.Trim();

            state = AbbrToStateDict.ContainsKey(value)
                ? AbbrToStateDict[value]
                : NameToStateDict.ContainsKey(value)
                    ? NameToStateDict[value]
                    : ((string Code, string Name)?)null;

            return state != null;
        }
    }
}
