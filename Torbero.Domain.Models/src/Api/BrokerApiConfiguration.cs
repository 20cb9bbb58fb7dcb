/*
 * Adds the broker impersonation alias to the shared API configuration and appends it after the
 * base configuration text in ToString.
 */
using System.Text;

namespace Torbero.Domain.Models.Api
{
    public class BrokerApiConfiguration : ApiConfiguration
    {
        public string ImpersonationAlias { get; set; }

        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.AppendLine(base.ToString());
            sb.AppendLine("ImpersonationAlias: " + ImpersonationAlias);

            return sb.ToString();
        }
    }
}
