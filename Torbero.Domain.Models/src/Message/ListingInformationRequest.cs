/*
 * Extends an inquiry with the listing it concerns and an optional tour date.
 */
namespace Torbero.Domain.Models.Message
{
    using System;
    using System.Text;

    public class ListingInformationRequest : InformationRequest
    {
        public int ListingId { get; set; }

        public DateTime? RequestedTourDate { get; set; }

        /// <summary>
        /// Appends the id and tour date after the base lines; a null date prints as an empty value.
        /// </summary>
        public override string ToString()
        {
            var builder = new StringBuilder();
            builder.AppendLine(base.ToString());
            builder.AppendLine($"{nameof(this.ListingId)}: {this.ListingId}");
            builder.AppendLine($"{nameof(this.RequestedTourDate)}: {this.RequestedTourDate}");
            return builder.ToString();
        }
    }
}
