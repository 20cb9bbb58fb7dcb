using System.Text;
using System.Text.Json.Serialization;

namespace Torbero.Domain.Models.Email
{
    /// <summary>
    /// Paged search filter for templates, scoped by owner, sharing scope, category and free text.
    /// </summary>
    public class TemplateCriteria : Pageable
    {
        public int OwnerId { get; set; } // Who owns this

        /// <summary>
        /// This attribute comes from System.Text.Json and uses its JsonStringEnumConverter,
        /// so the scope is written and read by name.
        /// </summary>
        [JsonConverter(typeof(JsonStringEnumConverter))]
        public TemplateScope Scope { get; set; } = TemplateScope.Owner;

        /// <summary>
        /// Empty string rather than null, so an unset filter is an empty value.
        /// </summary>
        public string Category { get; set; } = string.Empty;

        public string SearchText { get; set; } = string.Empty;

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();

            sb.AppendLine(base.ToString());

            sb.AppendLine($"{nameof(OwnerId)}: {OwnerId}");
            sb.AppendLine($"{nameof(Scope)}: {Scope}");
            sb.AppendLine($"{nameof(Category)}: {Category}");
            sb.AppendLine($"{nameof(SearchText)}: {SearchText}");

            return sb.ToString();
        }
    }
}
