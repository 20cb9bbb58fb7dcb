/*
 * Top level of an autocomplete reply: status, error message and predictions, each defaulting to
 * empty rather than null.
 */
using System.Collections.Generic;

namespace Torbero.Domain.Models.Google
{
    public class GoogleAutosuggest
    {
        public string error_message { get; set; } = string.Empty;
        public List<GooglePreditions> predictions { get; set; } = new List<GooglePreditions>();
        public string status { get; set; } = string.Empty;
    }
}
