/*
 * Records the Guid of a saved search and the time, with offset, at which it was notified.
 */
using System;
using System.Text;

namespace Torbero.Domain.Models.Consumer
{
    public class NotifiedSuccess
    {
        public Guid SavedSearchGuid { get; set; }

        public DateTimeOffset Notified { get; set; }

        /// <summary>
        /// Prints both fields, one per line, after the type name.
        /// </summary>
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.AppendLine(base.ToString());
            sb.AppendLine($"{nameof(SavedSearchGuid)}: {SavedSearchGuid}");
            sb.AppendLine($"{nameof(Notified)}: {Notified}");
            return sb.ToString();
        }
    }
}
