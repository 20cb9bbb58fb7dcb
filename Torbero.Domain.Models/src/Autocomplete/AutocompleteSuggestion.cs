/*
 * Holds one autocomplete match: a numeric document id and an AccountType, with display text and an
 * optional image Uri.
 */
using System;
using System.Text;
using Torbero.Domain.Models.Roster;

namespace Torbero.Domain.Models.Autocomplete
{
    public class AutocompleteSuggestion
    {
        public int DocumentId { get; set; }

        public AccountType DocumentType { get; set; }

        public string Name { get; set; } = string.Empty;

        public string Alias { get; set; } = string.Empty;

        public Uri Image { get; set; }

        /// <summary>
        /// Prints the object's type name, then DocumentId, DocumentType and Alias, one per line.
        /// Name and Image are not included in the output.
        /// </summary>
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.AppendLine(base.ToString());
            sb.AppendLine($"{nameof(DocumentId)}: {DocumentId}");
            sb.AppendLine($"{nameof(DocumentType)}: {DocumentType}");
            sb.AppendLine($"Alias: {Alias}");
            return sb.ToString();
        }
    }
}
