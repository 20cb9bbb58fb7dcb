using Torbero.Domain.Models.Consumer;
using Torbero.Domain.Models.RealEstate;
using Torbero.Domain.Models.RealEstate.Media;
using Torbero.Domain.Models.Roster;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Torbero.Domain.Models.Contracts
{
    /// <summary>
    /// Listing contract; Status is serialized by name.
    /// </summary>
    public interface IListing : IIdentifiable
    {
        int? Price { get; set; }
        string? MlsListingId { get; set; }

        [JsonConverter(typeof(StringEnumConverter))]
        ListingStatus Status { get; set; }
        MultipleListingServiceInfo Mls { get; set; }
        string? MlsName { get; set; }
        string? MlsDisclaimer { get; set; }
        /// <summary>
        /// MlsId is not nullable, while MlsName and MlsDisclaimer are.
        /// </summary>
        int MlsId { get; set; }

        /// <summary>
        /// Photos and other related Media, such as Videos and Slideshows.
        /// </summary>
        IEnumerable<GalleryMedia> Gallery { get; set; }
        /// <summary>
        /// TORBERO Broker Id's associated with this listing.
        /// </summary>
        IEnumerable<int> TorberoBrokerIds { get; set; }
        /// <summary>
        /// TORBERO Broker Details associated with this listing.
        /// </summary>
        IEnumerable<User> TorberoBrokers { get; set; }
        Favorite Favorite { get; set; }
    }
}
