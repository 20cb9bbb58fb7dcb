/*
 * Adds the consumer impersonation user name to the shared API configuration and appends it after
 * the base configuration text in ToString.
 */
using System.Text;

namespace Torbero.Domain.Models.Api
{
    public class ConsumerApiConfiguration : ApiConfiguration
    {
        public string ImpersonationUserName { get; set; }

        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.AppendLine(base.ToString());
            sb.AppendLine("ImpersonationUserName: " + ImpersonationUserName);

            return sb.ToString();
        }
    }
}
