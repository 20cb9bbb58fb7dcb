using System.Runtime.Serialization;
using Torbero.Domain.Models.RealEstate.Media;

namespace Torbero.Domain.Models.RealEstate
{
    /// <summary>
    /// Base listing object containing basic data points used throughout the api
    /// </summary>
    public class MapSearchListing
    {
        /// <summary>
        /// Gets or sets the id.
        /// </summary>
        /// <value>The identifier.</value>
        public int Id { get; set; }

        /// <summary>
        /// Gets or sets the mls id.
        /// </summary>
        /// <value>The mls id.</value>
        public string MlsListingId { get; set; } = default(string);

        /// <summary>
        /// The latitude.
        /// </summary>
        public float Latitude { get; set; }

        /// <summary>
        /// The longitude.
        /// </summary>
        public float Longitude { get; set; } = default(float);

        /// <summary>
        /// Gets or sets the acreage.
        /// </summary>
        /// <value>The acreage.</value>
        public decimal? Acreage { get; set; } = default(decimal?);

        /// <summary>
        /// Gets or sets the street.
        /// </summary>
        /// <value>The street.</value>
        public string Street { get; set; } = default(string);

        /// <summary>
        /// Gets or sets the street2.
        /// </summary>
        /// <value>The street2.</value>
        public string Street2 { get; set; } = default(string);

        /// <summary>
        /// Gets or sets the city.
        /// </summary>
        /// <value>The city.</value>
        public string City { get; set; } = default(string);

        /// <summary>
        /// Gets or sets the county.
        /// </summary>
        /// <value>The county.</value>
        public string County { get; set; } = default(string);

        /// <summary>
        /// Gets or sets the state.
        /// </summary>
        /// <value>The state.</value>
        public string State { get; set; } = default(string);

        /// <summary>
        /// Gets or sets the name of the state.
        /// </summary>
        /// <value>The name of the state.</value>
        public string StateName { get; set; } = default(string);

        /// <summary>
        /// Gets or sets the zip.
        /// </summary>
        /// <value>The zip.</value>
        public string Zip { get; set; } = default(string);

        /// <summary>
        /// Gets or sets a value indicating whether [bank owned].
        /// </summary>
        /// <value><c>true</c> if [bank owned]; otherwise, <c>false</c>.</value>
        public bool BankOwned { get; set; } = default(bool);

        /// <summary>
        /// Gets or sets the baths.
        /// </summary>
        /// <value>The baths.</value>
        public decimal? Baths { get; set; } = default(decimal?);

        /// <summary>
        /// Gets or sets the beds.
        /// </summary>
        /// <value>The beds.</value>
        public short? Beds { get; set; } = default(short?);

        /// <summary>
        /// Gets or sets the mls.
        /// </summary>
        /// <value>The mls.</value>
        public int MLS { get; set; } = default(int);

        /// <summary>
        /// Gets or sets the identifier of the mls.
        /// </summary>
        /// <value>The identifier of the mls.</value>
        public int MlsId { get; set; } = default(int);

        /// <summary>
        /// Gets or sets the title of the mls.
        /// </summary>
        /// <value>The mls title.</value>
        public string MlsTitle { get; set; } = default(string);

        /// <summary>
        /// Gets or sets the name of the mls.
        /// </summary>
        /// <value>The name of the mls.</value>
        public string MlsName { get; set; } = default(string);

        /// <summary>
        /// Gets or sets the photo folder.
        /// </summary>
        /// <value>The name of the photo.</value>
        public string PhotoFolder { get; set; } = default(string);

        /// <summary>
        /// Gets or sets the MLS disclaimer.
        /// </summary>
        /// <value>The MLS disclaimer.</value>
        public string MlsDisclaimer { get; set; } = default(string);

        /// <summary>
        /// Gets or sets the database added date for the listing.
        /// </summary>
        public System.DateTime DbAddTime { get; set; } = default(System.DateTime);

        /// <summary>
        /// Gets or sets the cdom.
        /// </summary>
        /// <value>The cdom.</value>
        public int? CDom { get; set; } = default(int?);

        /// <summary>
        /// Gets or sets the dom.
        /// </summary>
        /// <value>The dom.</value>
        public int? Dom { get; set; } = default(int?);

        /// <summary>
        /// Gets or sets the elementary school identifier.
        /// </summary>
        /// <value>The elementary school identifier.</value>
        public int? ElementarySchoolId { get; set; } = default(int?);

        /// <summary>
        /// Gets or sets the middle school identifier.
        /// </summary>
        /// <value>The middle school identifier.</value>
        public int? MiddleSchoolId { get; set; } = default(int?);

        /// <summary>
        /// Gets or sets the high school identifier.
        /// </summary>
        /// <value>The high school identifier.</value>
        public int? HighSchoolId { get; set; } = default(int?);

        /// <summary>
        /// Gets or sets the name of the elementary school name.
        /// </summary>
        /// <value>The name of the elementary school.</value>
        public string ElementarySchool { get; set; } = default(string);

        /// <summary>
        /// Gets or sets the name of the middle school.
        /// </summary>
        /// <value>The name of the middle school.</value>
        public string MiddleSchool { get; set; }

        /// <summary>
        /// Gets or sets the name of the high school.
        /// </summary>
        /// <value>The name of the high school.</value>
        public string HighSchool { get; set; } = default(string);

        /// <summary>
        /// Gets or sets the school district.
        /// </summary>
        /// <value>The school district.</value>
        public string SchoolDistrict { get; set; } = default(string);

        /// <summary>
        /// Gets or sets the fireplaces.
        /// </summary>
        /// <value>The fireplaces.</value>
        public int? Fireplaces { get; set; } = default(int?);

        /// <summary>
        /// Gets or sets a value indicating whether [garage].
        /// </summary>
        /// <value><c>true</c> if [garage]; otherwise, <c>false</c>.</value>
        public bool? Garage { get; set; } = default(bool?);

        /// <summary>
        /// Gets or sets the garage spaces.
        /// </summary>
        /// <value>The garage spaces.</value>
        public short? GarageSpaces { get; set; } = default(short?);

        /// <summary>
        /// Gets or sets the parking spaces.
        /// </summary>
        /// <value>The parking spaces.</value>
        public short? ParkingSpaces { get; set; } = default(short?);

        /// <summary>
        /// Gets or sets the list date.
        /// </summary>
        /// <value>The list date.</value>
        public System.DateTime? ListDate { get; set; } = default(System.DateTime?);

        /// <summary>
        /// Gets or sets the size of the lot.
        /// </summary>
        /// <value>The size of the lot.</value>
        public long? LotSize { get; set; } = default(long?);

        /// <summary>
        /// Gets or sets the sqft.
        /// </summary>
        /// <value>The sqft.</value>
        public int? Sqft { get; set; } = default(int?);

        /// <summary>
        /// Gets or sets the price.
        /// </summary>
        /// <value>The price.</value>
        public int? Price { get; set; } = default(int?);

        /// <summary>
        /// Gets or sets the status identifier.
        /// </summary>
        /// <value>The status.</value>
        public int StatusID { get; set; } = default(int);

        /// <summary>
        /// Gets or sets the status identifier.
        /// </summary>
        /// <value>The status.</value>
        public int Status { get; set; } = default(int);

        /// <summary>
        /// Gets or sets the open house count.
        /// </summary>
        /// <value>The open house count.</value>
        public int? OpenHouseCount { get; set; } = default(int?);

        /// <summary>
        /// Gets or sets the year built.
        /// </summary>
        /// <value>The year built.</value>
        public short? YearBuilt { get; set; } = default(short?);

        /// <summary>
        /// Gets or sets the update date for the listing.
        /// </summary>
        public System.DateTime? UpdateDate { get; set; } = default(System.DateTime?);

        /// <summary>
        /// Gets or sets the list price.
        /// </summary>
        public int? ListPrice { get; set; } = default(int?);

        /// <summary>
        /// Gets or sets the date the listing goes pending.
        /// </summary>
        public System.DateTime? PendingDate { get; set; } = default(System.DateTime?);

        /// <summary>
        /// Gets or sets the date the listing changes to its current status.
        /// </summary>
        public System.DateTime? StatusDate { get; set; } = default(System.DateTime?);

        /// <summary>
        /// Gets or sets the name of the status.
        /// </summary>
        public string StatusName { get; set; } = default(string);

        /// <summary>
        /// Gets or sets the prop category.
        /// </summary>
        /// <value>The prop category.</value>
        public int PropCategoryId { get; set; } = default(int);

        /// <summary>
        /// Gets or sets the media count <remarks>This defaults the media count at zero
        /// since all that exist pass our cutoff at 3. Clients also have the bedroom endpoint
        /// so they aren't going to incur anything by not having more items.</remarks>.
        /// </summary>
        /// <value>The media count.</value>
        public int MediaCount { get; set; } = default(int);

        /// <summary>
        /// Gets or sets the close date.
        /// </summary>
        /// <value>The close date.</value>
        [DataMember(EmitDefaultValue = false)]
        public System.DateTime? CloseDate { get; set; } = default(System.DateTime?);

        /// <summary>
        /// Gets or sets the close price.
        /// </summary>
        /// <value>The close price.</value>
        public int? ClosePrice { get; set; } = default(int?);

        /// <summary>
        /// Gets or sets the gallery.
        /// </summary>
        /// <value>The gallery.</value>
        [DataMember]
        public System.Collections.Generic.IEnumerable<GalleryMedia> Gallery { get; set; } = new GalleryMedia[0];

        /// <summary>
        /// Gets or sets the showings.
        /// </summary>
        /// <value>The showings.</value>
        public System.Collections.Generic.IEnumerable<OpenHouse> Showings { get; set; } = default(System.Collections.Generic.IEnumerable<OpenHouse>);

        /// <summary>
        /// Gets or sets the show address (directly from listing).
        /// </summary>
        /// <value>The show address.</value>
        public int ShowAddress { get; set; }

        /// <summary>
        /// Gets or sets the show map (directly from listing).
        /// </summary>
        /// <value>The show map.</value>
        public int ShowMap { get; set; }

        /// <summary>
        /// IDX Not Allowed, = 0;  IDX Allowed non-Agent, = 1; IDX Allowed with Agent, = 2; IDX/Agent Not Allowed, =3
        /// </summary>
        /// <value>The idx.</value>
        public int IDX { get; set; }

        /// <summary>
        /// Gets or sets the gallery visibility for this listing.
        /// </summary>
        /// <value>The gallery visibility.</value>
        public GalleryVisibility GalleryVisibility { get; set; }

        /// <summary>
        /// Gets or sets the mls update date.
        /// </summary>
        /// <value>The mls update date.</value>
        public System.DateTime? MLSUpdateDate { get; set; }

        /// <summary>
        /// Gets or sets the state of the display.
        /// </summary>
        /// <value>The state of the display.</value>
        public DisplayState DisplayState { get; set; } = RealEstate.DisplayState.Allowed;

        /// <inheritdoc />
        /// <summary>
        /// Writes the <see cref="T:System.String" /> representation of this instance.
        /// </summary>
        /// <returns>The string representation of this instance.</returns>
        public override string ToString()
        {
            // Only the identifiers are logged, keeping the output short for this summary type.
            var sb = new System.Text.StringBuilder();
            // base here is object, so this line writes the type name.
            sb.AppendLine(base.ToString());
            sb.AppendLine($"{nameof(Id)}: {Id}");
            sb.AppendLine($"{nameof(MlsListingId)}: {MlsListingId}");
            return sb.ToString();
        }
    }
}
