/*
 * Holds one recorded activity of a contact. It has subject, verb and object text, a free-form data
 * string, a type, a status, a date and optional anniversary details. ToString prints the object
 * type name on the first line, then the id, subject, verb and type, one per line.
 */
using System;
using System.Text;
using Torbero.Domain.Models.Contracts;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Torbero.Domain.Models.Crm
{
    public class Activity : IIdentifiable
    {
        public Guid Id { get; set; }

        public string Subject { get; set; }

        public string Verb { get; set; }

        public string Object { get; set; }

        public string Data { get; set; }

        // Parent of this activity
        public Contact Contact { get; set; }

        public ActivityType Type { get; set; }

        public ActivityStatus Status { get; set; }

        public DateTime Dated { get; set; }

        /// <summary>
        /// Marked Obsolete, so every use of Timestamp raises a compiler warning.
        /// </summary>
        [Obsolete]
        public long Timestamp { get; set; }

        public DateTimeOffset? AnniversaryDate { get; set; }

        public AnniversaryType Anniversary { get; set; }

        public bool IsAbsolute { get; set; }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();

            // Activity's base is object, so this first line is the full type name.
            sb.AppendLine(base.ToString());

            sb.AppendLine($"{nameof(Id)}: {Id}");
            sb.AppendLine($"{nameof(Subject)}: {Subject}");
            sb.AppendLine($"{nameof(Verb)}: {Verb}");
            sb.AppendLine($"{nameof(Type)}: {Type}");

            return sb.ToString();
        }
    }
}
