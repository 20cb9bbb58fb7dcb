/*
 * Pairs a token string with a Guid, and both start empty rather than null.
 */
using System;
using System.Text;

namespace Torbero.Domain.Models.Consumer
{
    public class ConsumerToken
    {
        public string Token { get; set; } = string.Empty;
        
        public Guid Guid { get; set; } = Guid.Empty;

        /// <summary>
        /// The Token text itself is written into the output.
        /// </summary>
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.AppendLine(base.ToString());
            sb.AppendLine($"Token: {Token}");
            sb.AppendLine($"{nameof(Guid)}: {Guid}");
            return sb.ToString();
        }
    }
}
