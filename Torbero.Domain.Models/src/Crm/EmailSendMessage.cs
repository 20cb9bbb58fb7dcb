/*
 * Describes an outgoing message: sender address and display name, To, Cc and Bcc lists, subject,
 * HTML and text bodies and footers, and tracking variables.
 */
using System.Collections.Generic;
using System.Text;
using Torbero.Utility;


namespace Torbero.Domain.Models.Crm
{
    public class EmailSendMessage
    {
        public string FromEmail { get; set; } = string.Empty;
        /// <summary>
        /// The three recipient lists start as empty arrays, so ToString can hand them to
        /// ToCommaSeparatedValues without meeting null by default.
        /// </summary>
        public IEnumerable<string> ToEmail { get; set; } = new string[0];

        public IEnumerable<string> CcEmail { get; set; } = new string[0];

        public IEnumerable<string> BccEmail { get; set; } = new string[0];

        public string FromDisplayName { get; set; }

        public string Subject { get; set; }

        public string HtmlBody { get; set; }

        public string TextBody { get; set; }

        public string HtmlFooter { get; set; }

        public string TextFooter { get; set; }

        /// <summary>
        /// No default, and not written by ToString.
        /// </summary>
        public Dictionary<string, string> TrackingVariables { get; set; }

        /// <summary>
        /// Bodies and footers are printed in full, so the text grows with message size.
        /// </summary>
        public override string ToString()
        {
            var builder = new StringBuilder();
            builder.AppendLine(base.ToString());
            builder.AppendLine($"{nameof(BccEmail)}: {BccEmail.ToCommaSeparatedValues()}");
            builder.AppendLine($"{nameof(CcEmail)}: {CcEmail.ToCommaSeparatedValues()}");
            builder.AppendLine($"{nameof(FromDisplayName)}: {FromDisplayName}");
            builder.AppendLine($"{nameof(FromEmail)}: {FromEmail}");
            builder.AppendLine($"{nameof(Subject)}: {Subject}");
            builder.AppendLine($"{nameof(ToEmail)}: {ToEmail.ToCommaSeparatedValues()}");
            builder.AppendLine($"{nameof(HtmlBody)}: {HtmlBody}");
            builder.AppendLine($"{nameof(HtmlFooter)}: {HtmlFooter}");
            builder.AppendLine($"{nameof(TextBody)}: {TextBody}");
            builder.AppendLine($"{nameof(TextFooter)}: {TextFooter}");
            return builder.ToString();
        }
    }
}
