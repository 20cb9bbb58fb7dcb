/*
 * Holds a consumer's contact details and message for an inquiry, with a flag for SMS delivery and
 * a lead source.
 */
namespace Torbero.Domain.Models.Message
{
    using Torbero.Domain.Models.Crm;
    using System.Text;

    public class InformationRequest
    {
        public bool SendSms { get; set; }

        public LeadSource LeadSource { get; set; }

        /// <summary>
        /// The contact strings start empty rather than null, so formatting code can concatenate
        /// them directly.
        /// </summary>
        public string ConsumerEmail { get; set; } = string.Empty;

        public string ConsumerName { get; set; } = string.Empty;

        public string ConsumerPhone { get; set; } = string.Empty;

        public string Message { get; set; } = string.Empty;

        /// <summary>
        /// Debug text: the type name from object.ToString, then one line per field; LeadSource is
        /// not printed.
        /// </summary>
        public override string ToString()
        {
            var builder = new StringBuilder();
            builder.AppendLine(base.ToString());
            builder.AppendLine("ConsumerEmail: " + this.ConsumerEmail);
            builder.AppendLine("ConsumerName: " + this.ConsumerName);
            builder.AppendLine("ConsumerPhone: " + this.ConsumerPhone);
            builder.AppendLine("Message: " + this.Message);
            builder.AppendLine($"{nameof(this.SendSms)}: {this.SendSms}");
            return builder.ToString();
        }
    }
}
