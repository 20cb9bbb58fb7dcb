/*
 * Wraps a suggestion as a string Value plus a SuggestionData payload, and the constructor sets
 * both to non-null values.
 */
namespace Torbero.Domain.Models.Autocomplete
{
    public class JQuerySuggestion
    {
        public JQuerySuggestion()
        {
            Value = string.Empty;
            Data = new SuggestionData();
        }

        public string Value { get; set; }

        public SuggestionData Data { get; set; }
    }
}
