/*
 * Builds listing URLs that embed a readable address. AddressUri turns a ListingAddress into a
 * lowercase "/state/city/street/" segment, or into an empty string when the address is hidden or
 * unusable. GetAddressEmbededUri places that segment between a base URI and the listing id.
 */
using System.Text.RegularExpressions;

namespace Torbero.Domain.Models.Sitemap
{
    public static class ListingAddressSitemapExtensions
    {
        internal static string AddressUri(this ListingAddress listing)
        {
            // Lowercases, turns spaces into hyphens and drops every other character outside a-z,
            // 0-9 and hyphen; for example, "123 Main St." becomes "123-main-st".
            string Clean(string s)
            {
                return s == null
                           ? null
                           : Regex.Replace(s.ToLower().Replace(' ', '-'), "[^a-z0-9-]", "");
            }

            if (listing.ShowAddress)
            {
                string cleanCity = Clean(listing.City);
                string cleanState = Clean(listing.StateAbbrev);
                string cleanStreet = Clean(listing.StreetAddress);

                // if some strings failed to clean properly the entire listing will not have an address
                if (string.IsNullOrEmpty(cleanCity) ||
                    string.IsNullOrEmpty(cleanState) ||
                    string.IsNullOrEmpty(cleanStreet))
                {
                    return "";
                }

                return $"/{cleanState}/{cleanCity}/{cleanStreet}/";
            }

            return "";
        }

        public static string GetAddressEmbededUri(this ListingAddress listing, string baseUri)
        {
            return $"{baseUri}/listing/{listing.AddressUri()}/{listing.ListingId}"
                  .Replace("//", "/")
                  .Replace(":/", "://");
        }
    }

    /// <summary>
    ///     Represents attributes of a resource entity.
    /// </summary>
    public class ListingAddress
    {
        public int ListingId { get; set; }
        public string StateAbbrev { get; set; }
        public string City { get; set; }
        public string StreetAddress { get; set; }
        /// <summary>
        /// When false, AddressUri returns an empty string and the URL carries only the listing id.
        /// </summary>
        public bool ShowAddress { get; set; }
    }
}
