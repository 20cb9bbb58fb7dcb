/*
 * Records one bucket of email responses: the email id, a split-out minute, hour, day and year plus
 * a raw timestamp, the response type and count, owner fields and an optional block of related ids
 * and a URL.
 */
using System;
using System.Text;

namespace Torbero.Domain.Models.Crm
{
    public class EmailResponse
    {
        public Guid EmailId { get; set; }

        public int Minute { get; set; }

        public int Hour { get; set; }

        public int Day { get; set; }

        public int Year { get; set; }

        /// <summary>
        /// Kept beside the split time fields; nothing here derives one from the other.
        /// </summary>
        public long Timestamp { get; set; }

        public ResponseType Type { get; set; }

        /// <summary>
        /// Text of Type, evaluated on each read.
        /// </summary>
        public string Name => Type.ToString();

        public int Count { get; set; }

        /// <summary>
        /// Unlike the other classes, Owner here has no Obsolete mark.
        /// </summary>
        public string Owner { get; set; }

        public int? OwnerId { get; set; }

        /// <summary>
        /// May be null; string interpolation then prints an empty value in ToString.
        /// </summary>
        public Data OptionalData { get; set; }

        public override string ToString()
        {
            var builder = new StringBuilder();
            builder.AppendLine(base.ToString());
            builder.AppendLine($"{nameof(EmailId)}: {EmailId}");
            builder.AppendLine($"{nameof(Type)}: {Type}");
            builder.AppendLine($"{nameof(Count)}: {Count}");
            builder.AppendLine($"{nameof(Year)}: {Year}");
            builder.AppendLine($"{nameof(Day)}: {Day}");
            builder.AppendLine($"{nameof(Hour)}: {Hour}");
            builder.AppendLine($"{nameof(Minute)}: {Minute}");
            builder.AppendLine($"{nameof(OwnerId)}: {OwnerId}");
            builder.AppendLine($"{nameof(OptionalData)}: {OptionalData}");
            return builder.ToString();
        }

        /// <summary>
        /// Related identifiers for a response, each nullable so only the ones that apply need
        /// values.
        /// </summary>
        public class Data : IOwned
        {
            public Guid? CampaignId { get; set; }

            public Guid? ContactId { get; set; }

            public int? SavedSearchId { get; set; }

            public int? FavoriteListingId { get; set; }

            public int? ConsumerId { get; set; }

            public string Url { get; set; }

            public string Owner { get; set; }

            public int? OwnerId { get; set; }

            public override string ToString()
            {
                var builder = new StringBuilder();
                builder.AppendLine(base.ToString());
                builder.AppendLine($"{nameof(CampaignId)}: {CampaignId}");
                builder.AppendLine($"{nameof(ConsumerId)}: {ConsumerId}");
                builder.AppendLine($"{nameof(ContactId)}: {ContactId}");
                builder.AppendLine($"{nameof(OwnerId)}: {OwnerId}");
                builder.AppendLine($"{nameof(FavoriteListingId)}: {FavoriteListingId}");
                builder.AppendLine($"{nameof(SavedSearchId)}: {SavedSearchId}");
                builder.AppendLine($"{nameof(Url)}: {Url}");
                return builder.ToString();
            }
        }
    }
}
