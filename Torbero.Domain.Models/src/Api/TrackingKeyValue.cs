/*
 * One key/value pair of action data; arrays of these become a DataDictionary.
 */
using System.Diagnostics.CodeAnalysis;

namespace Torbero.Domain.Models.Api
{
    [ExcludeFromCodeCoverage]
    public class TrackingKeyValue
    {
        public string? Key { get; set; }

        public object? Value { get; set; }
    }
}
