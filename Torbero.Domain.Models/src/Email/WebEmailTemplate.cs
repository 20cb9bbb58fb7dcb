/*
 * Email template variants; FirstSequential and NextScheduled expose the campaign Guid of their
 * Sequence or Schedule.
 */
using System;
using System.Text;
using Torbero.Utility;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Torbero.Domain.Models.Email
{
	public class WebEmailTemplate : EmailTemplate
	{ }

	public class FirstSequential : EmailTemplate
	{
		public Sequence Sequence { get; set; }

		/// <summary>
		/// Guid.Empty when Sequence is null, otherwise the sequence's CampaignGuid, which may
		/// itself be Guid.Empty.
		/// </summary>
		public Guid CampaignGuid
		{
			get
			{
				if (Sequence != null && Sequence.CampaignGuid != Guid.Empty)
					return Sequence.CampaignGuid;

				return Guid.Empty;
			}
		}

		public override string ToString()
		{
			var sb = new StringBuilder();
			sb.AppendLine(base.ToString());

			sb.AppendLine($"{nameof(Sequence)}: {Sequence}");
			return sb.ToString();
		}
	}

	public class NextScheduled : EmailTemplate
	{
		public Schedule Schedule { get; set; }

		/// <summary>
		/// Same rule as FirstSequential.CampaignGuid, but read from Schedule: Guid.Empty when
		/// Schedule is null.
		/// </summary>
		public Guid CampaignGuid
		{
			get
			{
				if (Schedule != null && Schedule.CampaignGuid != Guid.Empty)
					return Schedule.CampaignGuid;

				return Guid.Empty;
			}
		}

		public override string ToString()
		{
			var sb = new StringBuilder();
			sb.AppendLine(base.ToString());
			sb.AppendLine($"{nameof(Schedule)}: {Schedule}");
			return sb.ToString();
		}
	}
}
