/*
 * A media link whose Type is fixed to PropertyImage, ordered by Index.
 */
namespace Torbero.Domain.Models.RealEstate.Media
{
    public sealed class ListingPhoto : MediaLink
    {
        public override MediaType Type => MediaType.PropertyImage;

        public bool IsMain
        {
            get
            {
                return this.Index == 0;
            }

            // Writes are discarded, so IsMain always reflects whether Index is 0.
            set
            {
            }
        }

        public int Index { get; set; }
    }
}
