/*
 * Parses a comma-separated place string into a city and a state. The constructor marks the place
 * invalid; IsValid reflects the input only after Validate runs. A failed Validate leaves CityName
 * and StateName as they were.
 */
using System;
using System.Linq;

namespace Torbero.Domain.Models.Search
{
    public class PlaceContainer
    {
        public PlaceContainer(string value)
        {
            RawValue = value;
            Valid = false;
        }

        public string RawValue { get; set; }

        public string CityName { get; set; }

        public string StateName { get; set; }

        public bool IsValid
        {
            get { return Valid; }
        }

        private bool Valid { get; set; }

        public void Validate()
        {
            try
            {
                if (string.IsNullOrEmpty(RawValue))
                {
                    Valid = false;
                    return;
                }

                var splitInput = RawValue.Split(',');

                // Exactly three parts are needed and the third is ignored; "O'Fallon, MO, US"
                // passes, giving city "O''Fallon" and state "MO".
                if (splitInput.Length != 3)
                {
                    Valid = false;
                    return;
                }

                var state = splitInput[1].Trim();
                // A state of up to two characters passes, including an empty one, so "Springfield,
                // Illinois, US" fails.
                if (state.Length > 2)
                {
                    Valid = false;
                    return;
                }

                StateName = state.Trim();
                CityName = CleanPlaceString(splitInput[0].Trim());
                Valid = true;
            }
            catch (Exception)
            {
                Valid = false;
            }
        }

        private static string CleanPlaceString(string str)
        {
            // Keeps only ASCII letters, spaces, hyphens, apostrophes and periods, then doubles
            // each apostrophe; trimming ran first, so "St. Louis 2" becomes "St. Louis ".
            return (new string(str.Where(c => c == ' ' ||
                                              c == '-' ||
                                              c == '\'' ||
                                              c == '.' ||
                                              ('A' <= c && c <= 'Z') ||
                                              ('a' <= c && c <= 'z')).ToArray())).Replace("'", "''");
        }
    }
}
