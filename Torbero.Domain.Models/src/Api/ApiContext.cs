/*
 * Carries the session id and optional user id of one API request; ToAction in the domain
 * extensions copies both onto a new ApiSessionAction.
 */
using System.Text;

namespace Torbero.Domain.Models.Api
{
    public class ApiContext
    {
        public int? UserId { get; set; }

        public Guid ApiSessionId { get; set; }

        public override string ToString()
        {
            var stringValue = new StringBuilder();
            stringValue.AppendLine(base.ToString());
            stringValue.AppendLine($"{nameof(ApiSessionId)}: {ApiSessionId}");
            stringValue.AppendLine($"{nameof(UserId)}: {UserId}");
            return stringValue.ToString();
        }
    }
}
