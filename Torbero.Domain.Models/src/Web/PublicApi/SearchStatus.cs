using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

using System.Text;

using Search = Torbero.Domain.Models.Search;

namespace Torbero.Domain.Models.Web.PublicApi
{
    /// <summary>
    ///     Represents a search results status.
    /// </summary>
    public class SearchStatus
    {
        /// <summary>
        ///     Required. Gets or sets the error code index for the result status.
        /// </summary>
        public int Count { get; set; } = 0;

        /// <summary>
        ///     Required. Gets or sets detailed reason associated with <see cref="Status" />.
        /// </summary>
        public string Description { get; set; } = string.Empty;

        /// <summary>
        ///     Required. Gets or sets result status for the request.
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public Search.ResultStatus Status { get; set; } = Search.ResultStatus.Error;

        /// <summary>
        /// Count is written last, after Description and Status, whatever the property order.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(base.ToString());
            sb.AppendLine("Description: " + Description);
            sb.AppendLine($"{nameof(Status)}: {Status}");
            sb.AppendLine($"{nameof(Count)}: {Count}");

            return sb.ToString();
        }
    }
}
