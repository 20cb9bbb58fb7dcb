/*
 * Media link with target and thumbnail Uris and a MediaType.
 */
using System;

namespace Torbero.Domain.Models.RealEstate.Media
{
    public interface IMediaLink
    {
        Uri Target { get; set; }
        Uri Thumbnail { get; set; }
        MediaType Type { get; set; }
    }
}
