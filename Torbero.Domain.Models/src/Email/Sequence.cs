/*
 * Places an email within a campaign's sequence on a given day number, with an int id from
 * IIdentifiable<int>. ToString prints the type name, then id, email, campaign and day.
 */
using System;
using System.Text;
using Torbero.Domain.Models.Contracts;

namespace Torbero.Domain.Models.Email
{
    public class Sequence : IIdentifiable<int>
    {
        public int Id { get; set; }

        public Guid CampaignGuid { get; set; }

        public Guid EmailGuid { get; set; }

        public int DayInSequence { get; set; }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();

            sb.AppendLine(base.ToString());
            sb.AppendLine($"{nameof(Id)}: {Id}");
            sb.AppendLine($"{nameof(EmailGuid)}: {EmailGuid}");
            sb.AppendLine($"{nameof(CampaignGuid)}: {CampaignGuid}");
            sb.AppendLine($"{nameof(DayInSequence)}: {DayInSequence}");

            return sb.ToString();
        }
    }
}
