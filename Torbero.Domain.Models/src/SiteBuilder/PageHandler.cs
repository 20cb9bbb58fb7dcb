/*
 * Names the handler that serves a page, with its string options and a parameter pattern. ToString
 * gives a multi-line summary of all three.
 */
using System.Collections.Generic;
using System.Text;
using Torbero.Utility;

namespace Torbero.Domain.Models.SiteBuilder
{
    public class PageHandler
    {
        public PageHandler()
        {
            // Options starts empty, so a handler built in code has a dictionary ready to fill and
            // to print.
            this.Options = new Dictionary<string, string>();
        }

        public string Name { get; set; }
        public Dictionary<string, string> Options { get; set; }
        public string ParameterPattern { get; set; }
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.AppendLine(base.ToString());
            sb.AppendLine("Name: " + this.Name);
            sb.AppendLine("Options: " + this.Options.ToCommaSeparatedValues());
            sb.AppendLine("ParameterPattern: " + this.ParameterPattern);
            return sb.ToString();
        }
    }
}
