/*
 * Keeps the old MarketInsightAggregates name as an obsolete, empty subclass of ReportAggregates<T>
 * with the same value-type constraint.
 */
using System;
using Torbero.Domain.Models.MarketInsights;

namespace Torbero.Domain.Models.Consumer.Reports
{
    [Obsolete("Use Torbero Models.MarketInsights.ReportAggregates")]
    public class MarketInsightAggregates<T> : ReportAggregates<T> where T : struct
    {
    }
}
