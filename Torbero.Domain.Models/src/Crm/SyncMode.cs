/*
 * Sync settings, the whole type obsolete with a warning; Disabled is 0 and the default.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;

namespace Torbero.Domain.Models.Crm
{
    [Obsolete("Not supported", false)]
    public enum SyncMode
    {
        Disabled,
        OneTime,
        OneWay,
        TwoWay
    }
}
