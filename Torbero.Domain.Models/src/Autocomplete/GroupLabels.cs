/*
 * Fixed display labels for autocomplete result groups. PublicUsers holds "Brokers" rather than its
 * own name, so code that compares labels should use the constant, not the member name.
 */
using System.Diagnostics.CodeAnalysis;

namespace Torbero.Domain.Models.Autocomplete
{
    [ExcludeFromCodeCoverage]
    public struct GroupLabels
    {
        public const string Companies = "Companies";
        public const string Listings = "Listings";
        public const string Offices = "Offices";
        public const string Places = "Places";
        public const string Schools = "Schools";
        public const string PublicUsers = "Brokers";
        public const string Teams = "Teams";
        public const string Users = "Users";
    }
}
