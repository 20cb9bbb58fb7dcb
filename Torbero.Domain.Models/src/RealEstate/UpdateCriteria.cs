/*
 * Filter for listing updates by time window, status, MLS id and flags.
 */
namespace Torbero.Domain.Models.RealEstate
{
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;
    using System;
    using System.Text;

    public class UpdateCriteria
    {
        /// <summary>
        /// Each new instance defaults to a window from five minutes before to five minutes after
        /// its creation in UTC; From and To read the clock separately, so the span is ten minutes
        /// plus the gap between reads.
        /// </summary>
        public DateTimeOffset From { get; set; } = DateTimeOffset.UtcNow.Subtract(TimeSpan.FromMinutes(5));

        public DateTimeOffset To { get; set; } = DateTimeOffset.UtcNow.AddMinutes(5);

        [JsonConverter(typeof(StringEnumConverter))]
        public ListingStatus? Status { get; set; }

        /// <summary>
        /// The flags are nullable yet default to false, so null is a distinct third value a caller
        /// must set explicitly.
        /// </summary>
        public bool? TorberoOnly { get; set; } = false;

        public int? MlsId { get; set; }

        public bool? StrictRecent { get; set; } = false;

        public override string ToString()
        {
            var builder = new StringBuilder();
            builder.AppendLine(base.ToString());
            builder.AppendLine($"{nameof(this.From)}: {this.From}");
            builder.AppendLine($"{nameof(this.To)}: {this.To}");
            builder.AppendLine($"{nameof(this.Status)}: {this.Status}");
            builder.AppendLine($"{nameof(this.TorberoOnly)}: {this.TorberoOnly}");
            builder.AppendLine($"{nameof(this.MlsId)}: {this.MlsId}");
            builder.AppendLine($"{nameof(this.StrictRecent)}: {this.StrictRecent}");
            return builder.ToString();
        }
    }
}
