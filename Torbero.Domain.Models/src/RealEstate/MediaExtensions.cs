/*
 * Extension methods that classify media URLs by host, derive YouTube ids and thumbnails, pick main
 * photos and override items, and build the photo, thumbnail and document locations of a listing.
 * The location methods funnel into ToFileUri or ToFile, which both take their pieces from
 * ToPathParts. ToPathParts in turn splits the MLS listing id into three-character folders through
 * ToPhotoMLsListingPath. ToMlsPhotos, ToPhotoMappingTupples and SetGalleryPhotoUrls build on that
 * chain, so a null or off-market listing yields null addresses there as well. The class keeps no
 * mutable state, and its constants are host suffixes shared by the two classifiers.
 */
namespace Torbero.Domain.Models.RealEstate
{
    using Torbero.Domain.Models.RealEstate.Media;
    using Torbero.Utility;

    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;

    public static class MediaExtensions
    {
        private const string domainMatterport = "matterport.com";

        private const string domainVimeo = "vimeo.com";

        private const string domainYouTube = "youtube.com";

        private const string domainYouTubeShort = "youtu.be";

        /// <summary>
        /// Returns a new ListingPhoto with a fresh MediaBounds, so changing the clone's size leaves
        /// the source's bounds alone. Target, Thumbnail and the other listed values are copied as
        /// they are. value.Bounds must not be null, because its Height and Width are read directly.
        /// </summary>
        public static ListingPhoto Clone(this ListingPhoto value)
        {
            if (value == null)
            {
                return null;
            }

            return new ListingPhoto
            {
                Bounds = 
                    new MediaBounds
                    {
                        Height = value.Bounds.Height,
                        Width = value.Bounds.Width
                    },
                Index = value.Index, 
                Target = value.Target, 
                IsMain = value.IsMain, 
                Thumbnail = value.Thumbnail, 
                Type = value.Type, 
                Title = value.Title
            };
        }

        /// <summary>
        /// Only Matterport links are rewritten. Every other gallery type comes back as the same
        /// instance, and null stays null.
        /// </summary>
        public static Uri GalleryFix(this Uri value, GalleryType type)
        {
            // Band-aid support, manually entered media urls
            //             sometimes have silly things appended to the url
            //             If found on a per-gallery basis for a particular provider, remove them here.

            if (value == null)
            {
                return null;
            }

            if (type == GalleryType.Matterport)
            {
                var uriBuilder = new UriBuilder(value);
                // UriBuilder reports a missing query as empty, so a Matterport link with nothing
                // after the path is returned untouched.
                if (string.IsNullOrWhiteSpace(uriBuilder.Query))
                {
                    return value;
                }
                // This covers any properly encoded queries (anything you can pass as a second/third/etc parameter in the URL
                uriBuilder.Query = uriBuilder.Query.Replace("?", string.Empty);
                // The query getter includes its leading '?', and the replace removes that one
                // along with any stray ones inside. The Query setter then puts a single leading
                // '?' back, so ?m=abc&?play=1 becomes ?m=abc&play=1.
                return uriBuilder.Uri;
            }
            return value;
        }

        /// <summary>
        /// Builds img.youtube.com/vi/{id}/0.jpg over https from the extracted id. For example,
        /// youtu.be/abc123 has the last segment abc123 and gives .../vi/abc123/0.jpg.
        /// </summary>
        public static Uri ToYouTubeThumbnail(this Uri value)
        {
            if (value == null)
            {
                return null;
            }

            var id = value.ToYouTubeId();

            var result = new UriBuilder("https://img.youtube.com/vi/");
            result.Path += id;
            result.Path += "/0.jpg";

            return result.Uri;
        }

        /// <summary>
        /// A 'v' query value, as read by ToParameterValue, takes precedence, which suits
        /// youtube.com/watch links. Otherwise the last path segment is used, which suits youtu.be
        /// short links. The segment is taken as Uri.Segments gives it, so a trailing slash stays on
        /// it.
        /// </summary>
        internal static string ToYouTubeId(this Uri value)
        {
            if (value == null)
            {
                return null;
            }

            var id = value.ToParameterValue("v");
            if (!string.IsNullOrWhiteSpace(id))
            {
                return id;
            }

            id = value.Segments.LastOrDefault();
            if (string.IsNullOrWhiteSpace(id))
            {
                return null;
            }

            return id;
        }

        /// <summary>
        /// Classifies a gallery link by host, checking Matterport, then YouTube, then Vimeo.
        /// Anything else, including relative or IP-address URIs, is Unknown. Only Vimeo links are
        /// also checked by path.
        /// </summary>
        public static GalleryType ToGalleryType(this Uri value)
        {
            if (value == null)
            {
                return GalleryType.Unknown;
            }

            // Host and HostNameType throw on a relative Uri, so this check must stay ahead of
            // them.
            if (!value.IsAbsoluteUri)
            {
                return GalleryType.Unknown;
            }

            if (value.HostNameType != UriHostNameType.Dns)
            {
                return GalleryType.Unknown;
            }

            if (string.IsNullOrWhiteSpace(value.Host))
            {
                return GalleryType.Unknown;
            }

            // Matterport

            if (value.Host.EndsWith(domainMatterport, StringComparison.OrdinalIgnoreCase))
            {
                return GalleryType.Matterport;
            }

            // YouTube check (support youtu.be short links)
            if (value.Host.EndsWith(domainYouTube, StringComparison.OrdinalIgnoreCase) ||
                value.Host.EndsWith(domainYouTubeShort, StringComparison.OrdinalIgnoreCase))
            {
                return GalleryType.YouTube;
            }

            // Vimeo (not async, there is no off-process lookup required)

            if (value.Host.EndsWith(domainVimeo, StringComparison.OrdinalIgnoreCase))
            {
                // Uri.Segments keeps the slash on each segment and counts the root '/' as the
                // first one, so vimeo.com/video/123 gives three segments and vimeo.com/123 gives
                // two.
                if (value.Segments.Length == 3)
                {
                    var first = value.Segments[1];
                    var second = value.Segments[2];

                    if (first.EndsWith("/"))
                    {
                        first = first.Replace("/", string.Empty);
                    }

                    if (second.EndsWith("/"))
                    {
                        second = second.Replace("/", string.Empty);
                    }

                    // A path of /video/{n} needs a numeric second segment, while any other
                    // three-segment path needs a numeric first segment and its second is not
                    // inspected. For example, /123/abc is Vimeo and /abc/123 is Unknown.
                    // int.TryParse also fails for numbers beyond the Int32 range, which then read
                    // as Unknown.
                    if (string.Equals(first, "video", StringComparison.OrdinalIgnoreCase))
                    {
                        int id;

                        if (!int.TryParse(second, out id))
                        {
                            return GalleryType.Unknown;
                        }

                        return GalleryType.Vimeo;
                    }

                    int type;

                    if (!int.TryParse(first, out type))
                    {
                        return GalleryType.Unknown;
                    }

                    return GalleryType.Vimeo;
                }

                // A bare /{n} path is Vimeo only if n parses as an int, so vimeo.com/about gives
                // Unknown. Paths of one segment, or of four or more, also give Unknown.
                if (value.Segments.Length == 2)
                {
                    var second = value.Segments[1];

                    if (second.EndsWith("/"))
                    {
                        second = second.Replace("/", string.Empty);
                    }

                    int id;

                    if (!int.TryParse(second, out id))
                    {
                        return GalleryType.Unknown;
                    }

                    return GalleryType.Vimeo;
                }

                return GalleryType.Unknown;
            }

            return GalleryType.Unknown;
        }

        /// <summary>
        /// Uses the same guards as ToGalleryType, but any YouTube or Vimeo host is Video whatever
        /// its path. Matterport has no special case, so its links fall through to the path test.
        /// Other links are Document when the last segment ends in .pdf in any letter case, for
        /// example /files/plan.PDF, and Web otherwise.
        /// </summary>
        public static LinkType ToLinkType(this Uri value)
        {
            if (value == null)
            {
                return LinkType.Unknown;
            }

            if (!value.IsAbsoluteUri)
            {
                return LinkType.Unknown;
            }

            if (value.HostNameType != UriHostNameType.Dns)
            {
                return LinkType.Unknown;
            }

            if (string.IsNullOrWhiteSpace(value.Host))
            {
                return LinkType.Unknown;
            }

            // YouTube check (support youtu.be short links)
            if (value.Host.EndsWith(domainYouTube, StringComparison.OrdinalIgnoreCase) ||
                value.Host.EndsWith(domainYouTubeShort, StringComparison.OrdinalIgnoreCase))
            {
                return LinkType.Video;
            }

            // Vimeo (not async, there is no off-process lookup required)

            if (value.Host.EndsWith(domainVimeo, StringComparison.OrdinalIgnoreCase))
            {
                return LinkType.Video;
            }

            if (value.Segments.Length == 0)
            {
                return LinkType.Unknown;
            }

            var last = value.Segments[value.Segments.Length - 1];

            if (last.EndsWith(".pdf", StringComparison.OrdinalIgnoreCase))
            {
                return LinkType.Document;
            }

            return LinkType.Web;
        }

        /// <summary>
        /// Returns null for a negative index or when the override or its Links is null. When
        /// several links share the index, the last one in list order is returned.
        /// </summary>
        public static ListingLink ToListingLink(this ListingOverride value, int index)
        {
            if (index < 0)
            {
                return null;
            }

            if (value?.Links == null)
            {
                return null;
            }

            return value.Links.Where(v => v.Index == index).LastOrDefault();
        }

        /// <summary>
        /// Sorts by Index before picking the first Photo item, so for items at 3 (photo), 1
        /// (YouTube) and 2 (photo) the main photo is index 2. OrderBy is stable, so equal indexes
        /// keep their list order. The result is tagged PropertyImage with no Bounds set, and null
        /// or photo-less input gives null.
        /// </summary>
        public static ListingPhoto ToMainPhoto(this IEnumerable<GalleryMedia> value)
        {
            // Return first 'active' photo AFTER photos have been
            // ordered by Display Order

            var media = 
                (value == null) ? 
                    null : 
                    value
                    .OrderBy(v => v.Index)
                    .FirstOrDefault(v => v.Type == GalleryType.Photo);

            if (media != null)
            {
                return new ListingPhoto
                {
                    Index = media.Index,
                    Type = MediaType.PropertyImage,
                    Title = media.Title,
                    Target = media.Photo,
                    Thumbnail = media.Thumbnail
                };
            }

            return null;
        }

        /// <remarks>For all other extension methods that use this type of override, there
        /// are custom, specialized method signatures for working with common properties/subsets/etc.
        /// However, given the override 'Media' feature is still in flux, this is the only extension method
        /// until it is clearer how to design common operations.</remarks>
        /// <returns>The last gallery media item for the specific index</returns>
        public static GalleryMedia ToGalleryMedia(this ListingOverride value, int index)
        {
            // As with ToListingLink, a negative index or a missing override or Gallery gives null,
            // and the last of several items sharing the index wins.
            if (index < 0)
            {
                return null;
            }

            if (value?.Gallery == null)
            {
                return null;
            }

            return value.Gallery.Where(v => v.Index == index).LastOrDefault();
        }

        /// <summary>
        /// Makes count entries with indexes 0 to count - 1, each pointing at the listing's photo
        /// and thumbnail under root. ToList runs the path code at once, so its exceptions surface
        /// here. A negative count makes Enumerable.Range throw, and an off-market listing yields
        /// entries with null addresses.
        /// </summary>
        public static IEnumerable<GalleryMedia> ToMlsPhotos(
            this Listing listing, Uri root, int count)
        {
            return
                Enumerable
                .Range(0, count)
                .Select(
                    i =>
                        new GalleryMedia
                        {
                            Index = i,
                            Photo = listing.ToPhotoUri(root, i),
                            Thumbnail = listing.ToThumbnailUri(root, i),
                            Type = GalleryType.Photo,
                            Title = string.Empty
                        }
                        ).ToList();
        }

        /// <summary>
        /// Sorts the stored orders and pairs each order's photo address with the address of its
        /// position in that sorted list. For orders 5, 2 and 9 the pairs are 2 to 0, 5 to 1 and 9
        /// to 2. Since index 0 has no suffix, the first pair maps the -2 file to the unsuffixed
        /// one.
        /// </summary>
        public static IEnumerable<(Uri, Uri)> ToPhotoMappingTupples(
            this Listing listing, Uri root, IEnumerable<int> mediaOrders)
        {
            return
                mediaOrders
                .OrderBy(order => order)
                .Select((order, index) =>
                    (listing.ToPhotoUri(root, order), listing.ToPhotoUri(root, index)))
                .ToList();
        }

        /// <summary>
        /// Rewrites the override's gallery in place and returns the same override, or null when the
        /// override or its Gallery is null. A missing listing or root throws before that, as does
        /// an override whose ListingId differs from listing.Id.
        /// </summary>
        public static ListingOverride SetGalleryPhotoUrls(
            this ListingOverride value, Listing listing, Uri overrideRoot)
        {
            if (listing == null)
            {
                throw new ArgumentNullException("listing");
            }

            if (overrideRoot == null)
            {
                throw new ArgumentNullException("overrideRoot");
            }

            if (value == null)
            {
                return null;
            }

            if (value.Gallery == null)
            {
                return null;
            }

            if (value.ListingId != listing.Id)
            {
                throw new ArgumentException(
                    "override/listing lising id mismatch " +
                    value.ListingId.ToString() + " != " + listing.Id.ToString());
            }

            // The main photo comes from the listing's own gallery, not the override's, and
            // ToMainPhoto copes with a null gallery.
            var main = listing.Gallery.ToMainPhoto();

            foreach (var media in value.Gallery)
            {
                // Photos point at their own index under the override root, passed through
                // ToNoCache. Other items, such as videos or tours, take the main photo's target
                // and thumbnail as their preview, and stay unchanged when the listing has no main
                // photo.
                if (media.Type == GalleryType.Photo)
                {
                    media.Photo = listing.ToPhotoUri(overrideRoot, media.Index).ToNoCache();
                    media.Thumbnail = listing.ToThumbnailUri(overrideRoot, media.Index).ToNoCache();
                }
                else if (main != null)
                {
                    media.Photo = main.Target;
                    media.Thumbnail = main.Thumbnail;
                }
            }

            return value;
        }

        /// <summary>
        /// These three helpers differ only in the ListingFileType they pass to ToFile, which
        /// decides the folder, the extension and the FileType.
        /// </summary>
        public static Torbero.Domain.Models.Files.FileMetadata ToDocumentFile(
            this Listing value, Torbero.Domain.Models.Files.DirectoryMetadata root, int index)
        {
            return value.ToFile(
                root,
                index,
                ListingFileType.Document);
        }

        public static Torbero.Domain.Models.Files.FileMetadata ToTargetFile(
            this Listing value, Torbero.Domain.Models.Files.DirectoryMetadata root, int index)
        {
            return value.ToFile(
                root,
                index,
                ListingFileType.Target);
        }

        public static Torbero.Domain.Models.Files.FileMetadata ToThumbnailFile(
            this Listing value, Torbero.Domain.Models.Files.DirectoryMetadata root, int index)
        {
            return value.ToFile(
                root,
                index,
                ListingFileType.Thumnail);
        }

        /// <summary>
        /// Likewise, these three pass a ListingFileType to ToFileUri, where Target is the full-size
        /// photo.
        /// </summary>
        public static Uri ToDocumentUri(
            this Listing value, Uri root, int index)
        {
            return value.ToFileUri(
                root,
                index,
                ListingFileType.Document);
        }

        public static Uri ToPhotoUri(
            this Listing value, Uri root, int index)
        {
            return value.ToFileUri(
                root,
                index,
                ListingFileType.Target);
        }

        public static Uri ToThumbnailUri(
            this Listing value, Uri root, int index)
        {
            return value.ToFileUri(
                root,
                index,
                ListingFileType.Thumnail);
        }

        private static Uri ToFileUri(
            this Listing value, Uri root, int index, ListingFileType fileType)
        {
            // Path parts are built first, so a null or off-market listing returns null even when
            // root is null.
            var parts = value.ToPathParts(index, '/');
            if (parts == null)
            {
                return null;
            }

            if (root == null)
            {
                throw new ArgumentNullException("root");
            }

            string filename;

            // For PhotoFolder nw, MlsListingId 12345678 and index 2, the names are
            // photos/nw/123/456/12345678-2.jpg, thumbs/nw/123/456/12345678-2-t.jpg and
            // docs/nw/123/456/12345678-2.pdf. The folder part drops hyphens from the id, but the
            // file name keeps the id as stored.
            switch (fileType)
            {
                case ListingFileType.Document:

                    filename = string.Format(
                        "docs{0}{1}{2}{3}{4}{5}.pdf", 
                        '/',
                        parts.MlsPhotoFolder, 
                        '/',
                        parts.MlsListingPath, 
                        parts.MlsListingId, 
                        parts.Index
                        );

                    break;

                case ListingFileType.Thumnail:

                    filename = string.Format(
                        "thumbs{0}{1}{2}{3}{4}{5}-t.jpg", 
                        '/',
                        parts.MlsPhotoFolder, 
                        '/',
                        parts.MlsListingPath, 
                        parts.MlsListingId, 
                        parts.Index
                        );

                    break;

                default:

                    filename = string.Format(
                        "photos{0}{1}{2}{3}{4}{5}.jpg", 
                        '/',
                        parts.MlsPhotoFolder,
                        '/',
                        parts.MlsListingPath, 
                        parts.MlsListingId, 
                        parts.Index
                        );

                    break;
            }

            var result = new UriBuilder(root);

            // Adding a slash only when it is missing keeps exactly one separator, so a root path
            // of /media and one of /media/ both lead to /media/photos/....
            if (!result.Path.EndsWith("/"))
            {
                result.Path += "/";
            }

            result.Path += filename;

            return result.Uri;
        }

        /// <summary>
        /// Produces the same relative names as ToFileUri, but stores them with the given directory
        /// and the Listing resource type. Documents get FileType.Document, while photos and
        /// thumbnails get FileType.Image. As there, a null or off-market listing returns null
        /// before directory is checked.
        /// </summary>
        private static Torbero.Domain.Models.Files.FileMetadata ToFile(
            this Listing value,  Torbero.Domain.Models.Files.DirectoryMetadata directory, int index, ListingFileType fileType)
        {
            var parts = value.ToPathParts(index, '/');
            if (parts == null)
            {
                return null;
            }

            if (directory == null)
            {
                throw new ArgumentNullException("directory");
            }

            var result = new 
                Torbero.Domain.Models.Files.FileMetadata
                {
                    Directory = directory,
                    ResourceType = Torbero.Domain.Models.Files.ResourceType.Listing
                };

            switch (fileType)
            {
                case ListingFileType.Document:

                    result.Filename =
                        string.Format("docs{0}{1}{2}{3}{4}{5}.pdf",
                        '/',
                        parts.MlsPhotoFolder, '/',
                        parts.MlsListingPath, parts.MlsListingId, parts.Index);

                    result.FileType = Torbero.Domain.Models.Files.FileType.Document;

                    break;

                case ListingFileType.Thumnail:

                    result.Filename =
                        string.Format("thumbs{0}{1}{2}{3}{4}{5}-t.jpg",
                        '/',
                        parts.MlsPhotoFolder, '/',
                        parts.MlsListingPath, parts.MlsListingId, parts.Index);

                    result.FileType = Torbero.Domain.Models.Files.FileType.Image;

                    break;

                default:

                    result.Filename =
                        string.Format("photos{0}{1}{2}{3}{4}{5}.jpg",
                        '/',
                        parts.MlsPhotoFolder, '/',
                        parts.MlsListingPath, parts.MlsListingId, parts.Index);

                    result.FileType = Torbero.Domain.Models.Files.FileType.Image;

                    break;
            }

            return result;
        }

        /// <summary>
        /// Off-market listings get null rather than an exception, because the status test runs
        /// before the MLS checks. After that, a missing Mls, a blank Mls.Name or a negative index
        /// throws. Index 0 gives no suffix and any other index n gives -n, so index 3 yields -3.
        /// </summary>
        private static FilePathParts ToPathParts(
            this Listing value, int index, char separator)
        {
            // 0 index is "... .jpg"
            // x index is "... -x.jpg"

            if (value == null)
            {
                return null;
            }

            if (value.Status == ListingStatus.OffMarket)
            {
                return null;
            }

            if (value.Mls == null)
            {
                throw new ArgumentException("null listing.Mls", "value");
            }

            if (string.IsNullOrWhiteSpace(value.Mls.Name))
            {
                throw new ArgumentException("empty Mls.Name", "value");
            }

            if (index < 0)
            {
                throw new ArgumentOutOfRangeException("index");
            }

            return new FilePathParts
            {
                MlsPhotoFolder = value.Mls.PhotoFolder,
                MlsListingId = value.MlsListingId,
                MlsListingPath = ToPhotoMLsListingPath(value, separator),
                Index = index > 0 ? "-" + index.ToString() : ""
            };
        }

        /// <summary>
        /// Drops hyphens, then emits three-character chunks, each followed by the separator, while
        /// more than three characters remain; the final one to three characters are left out. So
        /// 12-3456 becomes 123456 and then 123/, and 12345678 becomes 123/456/. Any id of three or
        /// fewer characters after stripping, such as ABC or ---, becomes 0/.
        /// </summary>
        private static string ToPhotoMLsListingPath(
            Listing value, char separator)
        {
            if (value == null)
            {
                throw new ArgumentNullException("value");
            }

            if (string.IsNullOrWhiteSpace(value.MlsListingId))
            {
                throw new ArgumentException("empty listing.MlsListingId", "value");
            }

            var result = new StringBuilder();

            var mlsListingId = value.MlsListingId.Replace("-", "");

            if (mlsListingId.Length <= 3)
            {
                result.Append("0");
                result.Append(separator);

                return result.ToString();
            }

            while (mlsListingId.Length > 3)
            {
                var firstThree = mlsListingId.Substring(0, 3);

                result.Append(firstThree);
                result.Append(separator);

                mlsListingId = mlsListingId.Substring(3);
            }

            return result.ToString();
        }

        /// <summary>
        /// Carries the formatted pieces from ToPathParts to the name builders. Index already holds
        /// the suffix text, either empty or -n, not a number.
        /// </summary>
        internal class FilePathParts
        {
            internal string Index;

            internal string MlsListingId;

            internal string MlsListingPath;

            internal string MlsPhotoFolder;
        }

        /// <summary>
        /// Any value other than Document or Thumnail falls to the default photo branch in ToFileUri
        /// and ToFile, which is where Target lands.
        /// </summary>
        private enum ListingFileType
        {
            Document = 0,

            Target = 1,

            Thumnail = 2
        }

        /// <summary>
        /// Maps an MLS name, compared through EqualsIgnoreCaseTrim, to an icon file under
        /// iconRootUri. The names listed with a null result, a blank name and any unlisted name all
        /// give null. A null value also gives null, and it returns before iconRootUri is checked.
        /// </summary>
        public static Uri ToIconUri(this MultipleListingServiceInfo value, Uri iconRootUri)
        {
            if (value == null)
            {
                return null;
            }

            if (iconRootUri == null)
            {
                throw new ArgumentNullException("iconRootUri");
            }

            var mlsName = value.Name;

            if (string.IsNullOrWhiteSpace(mlsName))
            {
                return null;
            }

            // The file name is appended to the root path with no separator added, so iconRootUri's
            // path must end in '/'; for example, /icons/ gives /icons/nwmlsoListingIcon.png.
            var result = new UriBuilder(iconRootUri);

            if (mlsName.EqualsIgnoreCaseTrim("LCBR"))
            {
                return null;
            }
            else if (mlsName.EqualsIgnoreCaseTrim("NCWAR"))
            {
                return null;
            }
            else if (mlsName.EqualsIgnoreCaseTrim("SAOR"))
            {
                return null;
            }
            else if (mlsName.EqualsIgnoreCaseTrim("SOMLS"))
            {
                return null;
            }
            else if (mlsName.EqualsIgnoreCaseTrim("SRMLS"))
            {
                return null;
            }
            else if (mlsName.EqualsIgnoreCaseTrim("SKAOR"))
            {
                return null;
            }
            else if (mlsName.EqualsIgnoreCaseTrim("TCAR"))
            {
                return null;
            }
            else if (mlsName.EqualsIgnoreCaseTrim("YMLS"))
            {
                return null;
            }
            else if (mlsName.EqualsIgnoreCaseTrim("CDAMLS"))
            {
                result.Path += "cdamlsoListingIcon.png";
            }
            else if (mlsName.EqualsIgnoreCaseTrim("IMLS"))
            {
                result.Path += "sirmloListingIcon.png";
            }
            else if (mlsName.EqualsIgnoreCaseTrim("MLSCO"))
            {
                result.Path += "comlsoListingIcon.png";
            }
            else if (mlsName.EqualsIgnoreCaseTrim("NWMLS"))
            {
                result.Path += "nwmlsoListingIcon.png";
            }
            else if (mlsName.EqualsIgnoreCaseTrim("OLS"))
            {
                result.Path += "olsoListingIcon.png";
            }
            else if (mlsName.EqualsIgnoreCaseTrim("RMLS"))
            {
                result.Path += "rmlsoListingIcon.png";
            }
            else if (mlsName.EqualsIgnoreCaseTrim("SAR"))
            {
                result.Path += "saroListingIcon.png";
            }
            else if (mlsName.EqualsIgnoreCaseTrim("WWAR"))
            {
                result.Path += "wwaroListingIcon.png";
            }
            else if (mlsName.EqualsIgnoreCaseTrim("WVMLS"))
            {
                result.Path += "wvmlsoListingIcon.png";
            }
            else
            {
                return null;
            }

            return result.Uri;
        }

        /// <summary>
        /// A null listing is false, and a null gallery is handled by the collection overload.
        /// </summary>
        public static bool HasVirtualTour(this Listing value)
        {
            if (value == null)
            {
                return false;
            }

            return value.Gallery.HasVirtualTour();
        }

        /// <summary>
        /// True when any item counts as a virtual tour; Any stops at the first one found.
        /// </summary>
        public static bool HasVirtualTour(this IEnumerable<GalleryMedia> values)
        {
            if (values == null)
            {
                return false;
            }

            var result = 
                values.Where(value => value.IsVitualTour());

            return result.Any();
        }

        /// <summary>
        /// Matterport items count only when their Matterport data is set, and Vimeo and YouTube
        /// items only when Video is set. Photos and every other type never count.
        /// </summary>
        public static bool IsVitualTour(this GalleryMedia value)
        {
            if (value == null)
            {
                return false;
            }

            switch (value.Type)
            {
                case GalleryType.Matterport:

                    return value.Matterport != null;

                case GalleryType.Vimeo:
                case GalleryType.YouTube:

                    return value.Video != null;
            }

            return false;
        }
    }
}
