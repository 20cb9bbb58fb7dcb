/*
 * Holds the API base URL; ToString writes the default type-name line and then the BaseUrl line,
 * each ending in a newline.
 */
using System.Text;

namespace Torbero.Domain.Models.Api
{
    public class ApiConfiguration
    {
        public Uri BaseUrl { get; set; }

        public override string ToString()
        {
            var stringValue = new StringBuilder();
            stringValue.AppendLine(base.ToString());
            stringValue.AppendLine($"{nameof(BaseUrl)}: {BaseUrl}");
            return stringValue.ToString();
        }
    }
}
