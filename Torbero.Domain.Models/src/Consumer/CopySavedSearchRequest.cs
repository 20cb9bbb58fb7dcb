/*
 * Names a saved search to copy and the consumer who should receive the copy.
 */
using System.Text;

namespace Torbero.Domain.Models.Consumer
{
    public class CopySavedSearchRequest
    {
        public int SourceSavedSearchId { get; set; }

        public int DestinationConsumerId { get; set; }

        /// <summary>
        /// Prints both ids, one per line, after the type name.
        /// </summary>
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.AppendLine(base.ToString());
            sb.AppendLine($"{nameof(SourceSavedSearchId)}: {SourceSavedSearchId}");
            sb.AppendLine($"{nameof(DestinationConsumerId)}: {DestinationConsumerId}");
            return sb.ToString();
        }
    }
}
