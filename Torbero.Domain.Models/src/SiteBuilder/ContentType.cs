using Torbero.Domain.Models.Json;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Torbero.Domain.Models.SiteBuilder
{
    /// <summary>
    /// This enum describes the type of content being used throughout the sitebuilder
    /// </summary>
    public enum ContentType
    {
        /// <summary>
        /// Used to denote an error
        /// </summary>
        Unknown,

        /// <summary>
        /// The htmlText content is used
        /// </summary>
        HtmlText,

        /// <summary>
        /// Provide one or many urls
        /// </summary>
        ImageUrl,

        /// <summary>
        /// Provide many urls in the format "image1=url1;image2=url2"
        /// </summary>
        ImageCarousel,

        /// <summary>
        /// Map of a defined shape
        /// </summary>
        Map,

        /// <summary>
        /// Listing carousel, uses filters, highlights, similars, etc. Takes the following parameters:
        /// [ListingsSearchType=SearchOption]
        /// </summary>
        Listings,

        /// <summary>
        /// A form used to show a saved list of criteria. Only shows the saved list using the saved name.
        /// Use if you need to limit the form criteria to certain available fields. Links to search result.
        /// 
        /// </summary>
        SearchForm,

        /// <summary>
        /// This is an external embed. Requires validation. 
        /// </summary>
        HtmlEmbed,

        /// <summary>
        /// This is an external embed. Requires validation to only accept youtube.com
        /// 
        /// "SRC" : "here"
        /// </summary>
        YouTubeVideo,

        /// <summary>
        /// This is an external embed. Requires validation to only accept Vimeo.com
        /// 
        /// "SRC" : "here"
        /// </summary>
        VimeoVideo,

        /// <summary>
        /// This is like a SearchForm, but it allows for a HtmlText element
        /// </summary>
        SearchMasthead,
        /// <summary>
        /// This is a listing carousel, that allows you to select a custom set of listings to display
        /// </summary>
        ListingsCustom,

        /// <summary>
        /// FeaturedListings, BrandMasthead and CalloutButtons are appended; new types must go at
        /// the end.
        /// </summary>
        FeaturedListings,

        BrandMasthead,

        CalloutButtons

    }
}
