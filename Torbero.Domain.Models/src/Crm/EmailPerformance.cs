/*
 * Ties a response-type count to one email by id, with Name taken from Type on each read.
 */
using System;
using System.Text;

namespace Torbero.Domain.Models.Crm
{
    public class EmailPerformance
    {
        public Guid EmailId { get; set; }

        public ResponseType Type { get; set; }

        /// <summary>
        /// Computed from Type, so it is never set directly.
        /// </summary>
        public string Name => Type.ToString();

        public int Count { get; set; }


        /// <summary>
        /// Name is not printed separately, since Type already shows the same text.
        /// </summary>
        public override string ToString()
        {
            var builder = new StringBuilder();
            builder.AppendLine(base.ToString());
            builder.AppendLine($"{nameof(EmailId)}: {EmailId}");
            builder.AppendLine($"{nameof(Type)}: {Type}");
            builder.AppendLine($"{nameof(Count)}: {Count}");
            return builder.ToString();
        }
    }
}
