/*
 * Records that market insights went to one subscriber, adding the send time, with its UTC offset,
 * to the subscriber fields; ToString appends Sent after the subscriber's lines.
 */
using System;
using System.Text;
using static System.String;

namespace Torbero.Domain.Models.Neighborhood
{
    public class MarketInsightsSentLog : MarketInsightsSubscriber, IMarketInsightsSentLog
    {
        public DateTimeOffset Sent { get; set; }

        public override string ToString()
        {
            var builder = new StringBuilder();

            builder.AppendLine(base.ToString());
            builder.AppendLine($"{nameof(Sent)}: {Sent}");

            return builder.ToString();
        }
    }
}
