/*
 * Base contract for controllers that extend it: a string-to-string dictionary of properties to
 * log.
 */
using System.Collections.Generic;

namespace TORBERO.Mobile.Shared.Interfaces
{
    public interface ILogger
    {
        IDictionary<string, string> LogProperties { get; }
    }
}
