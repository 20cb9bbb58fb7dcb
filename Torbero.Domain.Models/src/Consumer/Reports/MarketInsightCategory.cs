/*
 * Keeps the old MarketInsightCategory name as an obsolete, empty subclass of ReportCategory.
 */
using System;
using Torbero.Domain.Models.MarketInsights;

namespace Torbero.Domain.Models.Consumer.Reports
{
    [Obsolete("Use Torbero.Domain.Models.MarketInsights.ReportCategory")]
    public class MarketInsightCategory : ReportCategory
    {
    }
}
