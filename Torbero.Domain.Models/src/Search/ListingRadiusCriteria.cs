/*
 * Holds the parameters of a radius search around a point: center, radius in miles, status filter,
 * earliest list and close dates, and a result cap. A new instance asks for active listings within
 * one mile, listed since the start of last month, up to 1024. SoldLastMonth is a preset for recent
 * sales. ToString builds a multi-line text dump of the center, radius, statuses and date floors.
 */
using System;
using System.Collections.Generic;
using Torbero.Domain.Models.Geography;
using Torbero.Domain.Models.RealEstate;
using Torbero.Utility;
using Newtonsoft.Json.Converters;
using ListingStatus = Torbero.Domain.Models.RealEstate.ListingStatus;

namespace Torbero.Domain.Models.Search
{
    public class ListingRadiusCriteria
    {
        /// <summary>
        /// Computed on each access, so StartOfLastMonth follows the current month. For example,
        /// read on any day in March gives the 1st of February at 00:00 UTC.
        /// </summary>
        public static DateTimeOffset StartOfLastMonth
        {
            get
            {
                var lastMonth = DateTimeOffset.UtcNow.AddMonths(-1);
                return new DateTimeOffset(lastMonth.Year, lastMonth.Month, 1, 0, 0, 0, TimeSpan.Zero);
            }
        }

        /// <summary>
        /// Builds a new instance on every read, so callers can change it freely; MinListDate is
        /// cleared so only the close date limits the sold set.
        /// </summary>
        public static ListingRadiusCriteria SoldLastMonth
        {
            get
            {
                return new ListingRadiusCriteria
                {
                    Status = new[] {ListingStatus.Sold},
                    MinCloseDate = StartOfLastMonth,
                    MinListDate = null,
                    Limit = 64,
                };
            }
        }

        public decimal RadiusInMiles { get; set; } = 1.0M;


        public LatLong Center { get; set; } = new LatLong();

        /// <summary>
        /// Evaluated once, when the instance is built, so an instance built late in one month keeps
        /// that month's floor even when read after the month turns.
        /// </summary>
        public DateTimeOffset? MinListDate { get; set; } = StartOfLastMonth;

        public DateTimeOffset? MinCloseDate { get; set; }

        /// <summary>
        ///     Maximum number of listings we want sent back. If null, return all matches
        /// </summary>
        public int? Limit { get; set; } = 1024;

        [System.Text.Json.Serialization.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public IEnumerable<ListingStatus> Status { get; set; } = new[] {ListingStatus.Active};

        public override string ToString()
        {
            var sb = new System.Text.StringBuilder();
            sb.AppendLine(base.ToString());
            sb.AppendLine(string.Format("{0} {1}", nameof(Center), Center));
            sb.AppendLine(string.Format("{0} {1}", nameof(RadiusInMiles), RadiusInMiles));
            sb.AppendLine($"Status {Status.ToCommaSeparatedValues()}");
            sb.AppendLine(string.Format("{0} {1}", nameof(MinCloseDate), MinCloseDate));
            sb.AppendLine(string.Format("{0} {1}", nameof(MinListDate), MinListDate));
            return sb.ToString();
        }
    }
}
