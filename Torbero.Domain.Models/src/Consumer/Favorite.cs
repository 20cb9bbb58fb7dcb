/*
 * Links a consumer to a listing with a creation time, optional notes and an optional rating.
 */
using System;
using System.Text;
using Torbero.Domain.Models.Contracts;

namespace Torbero.Domain.Models.Consumer
{
    public class Favorite : IIdentifiable
    {
        public int Id { get; set; }

        /// <summary>
        /// Stamped with the UTC time of construction unless a caller sets it.
        /// </summary>
        public DateTime Created { get; set; } = DateTime.UtcNow;

        public int ListingId { get; set; }

        public int ConsumerId { get; set; }

        public string Notes { get; set; }

        public float? Rating { get; set; }

        /// <summary>
        /// Prints the three ids. Notes, Rating and Created are left out.
        /// </summary>
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.AppendLine(base.ToString());
            sb.AppendLine($"{nameof(Id)}: {Id}");
            sb.AppendLine($"{nameof(ListingId)}: {ListingId}");
            sb.AppendLine($"{nameof(ConsumerId)}: {ConsumerId}");
            return sb.ToString();
        }
    }
}
