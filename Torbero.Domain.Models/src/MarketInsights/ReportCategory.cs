/*
 * Groups report periods under one property type, which defaults to Other; the period list starts
 * empty with room for two.
 */
using System.Collections.Generic;
using Torbero.Domain.Models.RealEstate;

namespace Torbero.Domain.Models.MarketInsights
{
    public class ReportCategory
    {
        public PropertyType PropertyType { get; set; } = PropertyType.Other;
        public List<ReportPeriod> Periods { get; set; } = new List<ReportPeriod>(2);
    }
}
