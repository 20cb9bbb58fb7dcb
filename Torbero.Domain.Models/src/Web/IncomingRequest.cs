/*
 * Holds the details of one received HTTP request as settable properties: client address, method,
 * URL parts, body, a Seconds value and exception text.
 */
using System;
using System.Text;

namespace Torbero.Domain.Models.Web
{
    public class IncomingRequest
    {
        public long Id { get; set; }
        public DateTimeOffset ReceivedUtc { get; set; }
        public string RemoteIp { get; set; }
        public string Host { get; set; }
        public string Method { get; set; }
        public string Path { get; set; }
        public int? Port { get; set; }
        public string QueryString { get; set; }
        public string Scheme { get; set; }
        public string Body { get; set; }
        public decimal? Seconds { get; set; }
        public string Exception { get; set; }

        /// <summary>
        /// Prints the type name from base.ToString(), then one "Name: value" line per property,
        /// with Scheme and Host placed before Port. Body and Exception are written in full, and
        /// null strings print as empty text.
        /// </summary>
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.AppendLine(base.ToString());
            sb.AppendLine($"{nameof(Id)}: {Id}");
            sb.AppendLine($"{nameof(ReceivedUtc)}: {ReceivedUtc}");
            sb.AppendLine($"RemoteIp: {RemoteIp}");
            sb.AppendLine($"Method: {Method}");
            sb.AppendLine($"Scheme: {Scheme}");
            sb.AppendLine($"Host: {Host}");
            sb.AppendLine($"{nameof(Port)}: {Port}");
            sb.AppendLine($"Path: {Path}");
            sb.AppendLine($"QueryString: {QueryString}");
            sb.AppendLine($"Body: {Body}");
            sb.AppendLine($"{nameof(Seconds)}: {Seconds}");
            sb.AppendLine($"Exception: {Exception}");

            return sb.ToString();
        }
    }
}
