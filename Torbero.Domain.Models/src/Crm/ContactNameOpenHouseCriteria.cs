/*
 * Paging criteria that select contacts by owner and open-house listing, both held as integer
 * identifiers.
 */
using System.Text;

namespace Torbero.Domain.Models.Crm
{
    public class ContactNameOpenHouseCriteria : Pageable
    {
        public int OwnerId { get; set; }

        public int OpenHouseListingId { get; set; }

        /// <summary>
        /// Starts with the Pageable text from base.ToString, then adds the listing identifier.
        /// </summary>
        public override string ToString()
        {
            var builder = new StringBuilder();
            builder.AppendLine(base.ToString());
            builder.AppendLine($"{nameof(OpenHouseListingId)}: {OpenHouseListingId}");
            return builder.ToString();
        }
    }
}
