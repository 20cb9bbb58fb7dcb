/*
 * An account grouping offices by selection items; Type always reads OfficeGroup and Offices starts
 * empty.
 */
namespace Torbero.Domain.Models.Roster
{
    using System.Collections.Generic;

    public class OfficeGroup : Account
    {
        public override AccountType Type => AccountType.OfficeGroup;

        public List<OfficeSelection> Offices { get; set; } = new List<OfficeSelection>();
    }
}
