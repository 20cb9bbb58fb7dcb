/*
 * Turns one domain gallery item into a display model: an image, an optional link to play or open,
 * and a media kind. The constructor does all the work once. It takes the photo, or the thumbnail
 * when there is no photo. It then maps the gallery kind onto the nested MediaType, copying a link
 * only for Matterport, Vimeo and YouTube items. TypeString derives an attribution caption from
 * that kind.
 */
using System;
using Torbero.Domain.Models.RealEstate.Media;

namespace TORBERO.Mobile.Shared.Models
{
    public class Media
    {
        public Uri Photo { get; set; }

        public Uri VideoLink { get; set; }

        public MediaType Type { get; set; }

        public string TypeString
        {
            get
            {
                switch (Type)
                {
                    // Each of the three linked kinds gets its own provider caption.
                    case MediaType.MatterPort:
                        return "Powered by Matterport";
                    case MediaType.Vimeo:
                        return "Powered by Vimeo";
                    case MediaType.Youtube:
                        return "Powered by YouTube";
                    // Unknown and Photo items, and any other value, get an empty caption.
                    default:
                        return string.Empty;
                }
            }
        }

        public enum MediaType
        {
            Unknown,
            MatterPort,
            Photo,
            Vimeo,
            Youtube,
        }

        public Media(Torbero.Domain.Models.RealEstate.Media.GalleryMedia media)
        {
            Photo = media.Photo;

            // When the gallery item has no Photo, its Thumbnail stands in; if both are null, Photo
            // stays null.
            if (Photo == null)
            {
                Photo = media.Thumbnail;
            }

            switch (media.Type)
            {
                case GalleryType.Unknown:
                    Type = MediaType.Unknown;
                    break;
                case GalleryType.Matterport:
                    Type = MediaType.MatterPort;
                    VideoLink = media.Matterport;
                    break;
                case GalleryType.Photo:
                    Type = MediaType.Photo;
                    break;
                case GalleryType.Vimeo:
                    Type = MediaType.Vimeo;
                    VideoLink = media.Video;
                    break;
                case GalleryType.YouTube:
                    Type = MediaType.Youtube;
                    VideoLink = media.Video;
                    break;
                // Any GalleryType value not listed above maps to Unknown and leaves VideoLink
                // null.
                default:
                    Type = MediaType.Unknown;
                    break;
            }
        }

    }
}
