using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using Torbero.Domain.Models.Authorization;
using Torbero.Domain.Models.Contracts;
using Torbero.Domain.Models.Crm;
using Torbero.Utility;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Torbero.Domain.Models.Email
{
	/// <summary>
	/// This object represents organization wide e-mail campaigns. This is an object that any number of e-mail service providers will support
	/// in some way. While these are not always exposed to the outside world, the data is stored so that e-mail marketing
	/// efforts are tracked for future use.
	/// </summary>
	public class EmailCampaign : SingleOwnerResource<int>, Contracts.IIdentifiable
	{
		public EmailCampaign()
		{
			// The stored type name is the full name of Campaign, not of EmailCampaign.
			ResourceTypeName = typeof(Campaign).FullName;
		}

		public virtual Guid CampaignGuid { get; set; }
		public virtual string Name { get; set; }
		public virtual string Description { get; set; }

		/// <summary>
		/// Enums serialize as their names. DefaultValue marks Unknown as the default for Newtonsoft
		/// default-value handling.
		/// </summary>
		[JsonConverter(typeof(StringEnumConverter))]
		[DefaultValue(CampaignScope.Unknown)]
		public virtual CampaignScope Scope { get; set; }

		[JsonConverter(typeof(StringEnumConverter))]
		[DefaultValue(CampaignStatus.Unknown)]
		public virtual CampaignStatus Status { get; set; }

		[JsonConverter(typeof(StringEnumConverter))]
		[DefaultValue(CampaignType.Unknown)]
		public virtual CampaignType Type { get; set; }

		public virtual Uri PreviewUrl { get; set; }

		/// <summary>
		/// Defaults to an empty array so a new campaign can be enumerated and printed without a
		/// null check.
		/// </summary>
		public virtual IEnumerable<string> Categories { get; set; } = Array.Empty<string>();

		public override string ToString()
		{
			var sb = new StringBuilder();
			// Base output comes first, then one line per field.
			sb.AppendLine(base.ToString());

			sb.AppendLine($"{nameof(CampaignGuid)}: {CampaignGuid}");
			sb.AppendLine($"Name: {Name}");
			sb.AppendLine($"Description: {Description}");
			sb.AppendLine($"{nameof(Scope)}: {Scope}");
			sb.AppendLine($"{nameof(Status)}: {Status}");
			sb.AppendLine($"{nameof(Type)}: {Type}");
			sb.AppendLine($"{nameof(PreviewUrl)}: {PreviewUrl}");
			sb.AppendLine($"Categories: {Categories.ToCommaSeparatedValues()}");

			return sb.ToString();
		}
	}
}
