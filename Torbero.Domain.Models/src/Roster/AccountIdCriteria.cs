/*
 * Selects accounts of one type by a list of aliases. AccountType is serialized as its member name.
 * AliasList starts as an empty array, so a new instance never holds a null list, and ToString
 * joins the list with ToCommaSeparatedValues.
 */
namespace Torbero.Domain.Models.Roster
{
    using System;
    using System.Collections.Generic;
    using System.Text;
    using Contracts;
    using Newtonsoft.Json;
    using Utility;

    public class AccountIdCriteria
    {
        [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public AccountType AccountType { get; set; }

        public IEnumerable<string> AliasList { get; set; } = Array.Empty<string>();

        public override string ToString()
        {
            var s = new StringBuilder();
            s.AppendLine(base.ToString());
            s.AppendLine($"{nameof(AccountType)}: {AccountType}");
            s.AppendLine($"{nameof(AliasList)}: {AliasList.ToCommaSeparatedValues()}");
            return s.ToString();
        }
    }
}
