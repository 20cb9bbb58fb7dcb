/*
 * Kinds of CRM list, with Unknown at -1; the obsolete Dynamic and System, which raise warnings
 * only, stay so Default, SendOnce and SellerReport keep 3, 4 and 5.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using Torbero.Domain.Models.Json;

namespace Torbero.Domain.Models.Crm
{
    [JsonConverter(typeof(TolerantEnumConverter<ListType>))]
    public enum ListType
    {
        Unknown = -1,
        Static,
        [Obsolete("Not supported", false)]
        Dynamic,
        [Obsolete("Not supported", false)]
        System,
        Default,
        SendOnce,
        SellerReport
    }
}
