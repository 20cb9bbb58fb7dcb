/*
 * Extends a Favorite with the listing's address, listing number, photo and detail link.
 */
using System;
using System.Text;

namespace Torbero.Domain.Models.Consumer
{
    public class FavoriteListing : Favorite
    {
        public string City { get; set; }

        public string State { get; set; }

        public string StreetAddress { get; set; }

        public string ZipCode { get; set; }

        public string MlsListingId { get; set; }

        public Uri Photo { get; set; }

        public Uri DetailLink { get; set; }

        /// <summary>
        /// Builds on Favorite's output, so the ids come first, followed by the street address,
        /// listing number and both links.
        /// </summary>
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.AppendLine(base.ToString());
            sb.AppendLine($"StreetAddress: {StreetAddress}");
            sb.AppendLine($"MlsListingId: {MlsListingId}");
            sb.AppendLine($"{nameof(Photo)}: {Photo}");
            sb.AppendLine($"{nameof(DetailLink)}: {DetailLink}");
            return sb.ToString();
        }
    }
}
