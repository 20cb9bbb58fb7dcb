/*
 * Ties an email to a campaign with a status, a scheduled time and an optional completion time.
 * Status is written and read by name through Newtonsoft's StringEnumConverter.
 */
using System;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Torbero.Domain.Models.Email
{
    public class Schedule
    {
        public Guid CampaignGuid { get; set; }

        public Guid EmailGuid { get; set; }

        [JsonConverter(typeof(StringEnumConverter))]
        public ScheduleStatus Status { get; set; }

        /// <summary>
        /// DateTimeOffset.MaxValue compares later than any real time, so an unset schedule sorts
        /// after all set ones.
        /// </summary>
        public DateTimeOffset DateScheduled { get; set; } = DateTimeOffset.MaxValue;

        /// <summary>
        /// Stays null until a completion time is assigned.
        /// </summary>
        public DateTimeOffset? DateComplete { get; set; }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();

            sb.AppendLine(base.ToString());
            sb.AppendLine($"{nameof(EmailGuid)}: {EmailGuid}");
            sb.AppendLine($"{nameof(CampaignGuid)}: {CampaignGuid}");
            sb.AppendLine($"{nameof(EmailGuid)}: {EmailGuid}");
            sb.AppendLine($"{nameof(Status)}: {Status}");
            sb.AppendLine($"{nameof(DateScheduled)}: {DateScheduled}");
            sb.AppendLine($"{nameof(DateComplete)}: {DateComplete}");

            return sb.ToString();
        }
    }
}
