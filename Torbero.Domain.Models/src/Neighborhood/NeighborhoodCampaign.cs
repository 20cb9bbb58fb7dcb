/*
 * Extends a market insights campaign with a neighborhood's place name and geography (center point,
 * polygon outline and map bounds) and figures such as the last send time, the subscriber count and
 * AverageListedPerMonth.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Torbero.Domain.Models.Geography;
using Torbero.Domain.Models.Google;

namespace Torbero.Domain.Models.Neighborhood
{
    public class NeighborhoodCampaign : MarketInsightsCampaign
    {
        public string Place { get; set; }
        /// <summary>
        /// Kept apart from the inherited LastNotifiedUtc, and it carries a UTC offset.
        /// </summary>
        public DateTimeOffset? LastSent { get; set; }
        public int SubscriberCount { get; set; }
        public int? AverageListedPerMonth { get; set; }
        public LatLong CenterPoint { get; set; }
        /// <summary>
        /// PolygonPoints is not printed by ToString.
        /// </summary>
        public IEnumerable<LatLong> PolygonPoints { get; set; }
        public GoogleLatLngBounds Bounds { get; set; }

        public override string ToString()
        {
            var builder = new StringBuilder();

            builder.AppendLine(base.ToString());
            builder.AppendLine($"Name: {Name}");
            builder.AppendLine($"Place: {Place}");
            builder.AppendLine($"{nameof(LastSent)}: {LastSent}");
            builder.AppendLine($"{nameof(SubscriberCount)}: {SubscriberCount}");
            builder.AppendLine($"{nameof(AverageListedPerMonth)}: {AverageListedPerMonth}");
            builder.AppendLine($"{nameof(CenterPoint)}: {CenterPoint}");
            builder.AppendLine($"{nameof(Bounds)}: {Bounds}");

            return builder.ToString();
        }
    }
}
