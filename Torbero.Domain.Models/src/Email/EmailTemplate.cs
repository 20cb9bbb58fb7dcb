/*
 * Single-owner email template holding a subject, layout, CSS, body, inlined body, preview URL,
 * categories and an EmailGuid. Status and Scope default to Active and Owner. Newtonsoft's
 * StringEnumConverter writes and reads them as enum names instead of numbers. ToString prints
 * every field, including the full layout, CSS and body texts, so its output can be long.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Torbero.Domain.Models.Authorization;
using Torbero.Domain.Models.Crm;
using Torbero.Utility;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Torbero.Domain.Models.Email
{
    public class EmailTemplate : SingleOwnerResource<int>
    {
        [JsonConverter(typeof(StringEnumConverter))]
        public virtual TemplateStatus Status { get; set; } = TemplateStatus.Active;

        [JsonConverter(typeof(StringEnumConverter))]
        public virtual TemplateScope Scope { get; set; } = TemplateScope.Owner;

        /// <summary>
        /// Defaults to an empty array so ToString has a sequence to join until Categories is set
        /// otherwise.
        /// </summary>
        public virtual IEnumerable<string> Categories { get; set; } = Array.Empty<string>();

        /// <summary>
        /// Records Crm.Email's full name as the resource type, not EmailTemplate's.
        /// </summary>
        public EmailTemplate() => ResourceTypeName = typeof(Crm.Email).FullName;

        public virtual Guid EmailGuid { get; set; }

        public virtual string Subject { get; set; }

        public virtual Uri PreviewUrl { get; set; }

        public virtual string Layout { get; set; }

        public virtual string Css { get; set; }

        public virtual string Body { get; set; }

        public virtual string Inlined { get; set; } // Version of Body after passed through the Inliner

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();

            sb.AppendLine(base.ToString());

            sb.AppendLine($"{nameof(EmailGuid)}: {EmailGuid}");
            sb.AppendLine($"{nameof(Subject)}: {Subject}");
            sb.AppendLine($"{nameof(Scope)}: {Scope}");
            sb.AppendLine($"{nameof(Status)}: {Status}");
            sb.AppendLine($"{nameof(PreviewUrl)}: {PreviewUrl}");
            sb.AppendLine($"{nameof(Layout)}: {Layout}");
            sb.AppendLine($"{nameof(Css)}: {Css}");
            sb.AppendLine($"{nameof(Body)}: {Body}");
            sb.AppendLine($"{nameof(Inlined)}: {Inlined}");
            // Categories are joined into one comma-separated line.
            sb.AppendLine($"{nameof(Categories)}: {Categories.ToCommaSeparatedValues()}");

            return sb.ToString();
        }
    }
}
