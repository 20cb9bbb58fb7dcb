/*
 * Sources of imported CRM data; Unknown is -1, and keeping the obsolete ExchangeSync at 1 holds
 * SocialImport at 2 and Restore at 3.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using Torbero.Domain.Models.Json;

namespace Torbero.Domain.Models.Crm
{
    [JsonConverter(typeof(TolerantEnumConverter<DataSourceType>))]
    public enum DataSourceType
    {
        Unknown = -1,
        CsvFile,
        [Obsolete] ExchangeSync,
        SocialImport,
        Restore
    }
}
