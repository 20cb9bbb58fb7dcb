/*
 * Shapes one autocomplete prediction: its description, place id and term values, all starting
 * empty rather than null.
 */
using System.Collections.Generic;

namespace Torbero.Domain.Models.Google
{
    public class GooglePreditions
    {
        public string description { get; set; } = string.Empty;
        public string place_id { get; set; } = string.Empty;
        public List<GoogleTerm> terms { get; set; } = new List<GoogleTerm>();
    }

    public class GoogleTerm
    {
        public string value { get; set; } = string.Empty;
    }
}
