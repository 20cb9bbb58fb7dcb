/*
 * One address part with long and short names and its type tags. Every member starts empty, not
 * null.
 */
using System.Collections.Generic;

namespace Torbero.Domain.Models.Google
{
    public class GoogleAddressComponent
    {
        public string long_name { get; set; } = string.Empty;

        public string short_name { get; set; } = string.Empty;

        public IEnumerable<string> types { get; set; } = new string[] { };
    }
}
