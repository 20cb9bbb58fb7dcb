/*
 * Adds creation and modification times and a type to a short code assignment. Both times come from
 * DateTime.Now, in local time, when the object is constructed. ShortCodeType is a cast view over
 * TypeId, so the two always agree, and a TypeId with no named member prints as its number.
 * ToString appends these four lines after the assignment's own lines.
 */
namespace Torbero.Domain.Models.Roster
{
    using System;
    using System.Text;
    using Newtonsoft.Json;

    public class ShortCodeReservation : ShortCodeAssignment
    {
        /// <summary>
        /// Will return DateTime.Now on insert.
        /// </summary>
        public DateTime Created { get; set; } = DateTime.Now;

        /// <summary>
        /// Will return DateTime.Now on insert.
        /// </summary>
        public DateTime Modified { get; set; } = DateTime.Now;

        public virtual int TypeId { get; set; }

        [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public virtual ShortCodeType ShortCodeType
        {
            get => (ShortCodeType)this.TypeId;
            set => this.TypeId = (int)value;
        }

        public override string ToString()
        {
            var s = new StringBuilder();
            s.AppendLine(base.ToString());
            s.AppendLine($"{nameof(TypeId)}: {TypeId}");
            s.AppendLine($"{nameof(ShortCodeType)}: {ShortCodeType}");
            s.AppendLine($"{nameof(Created)}: {Created}");
            s.AppendLine($"{nameof(Modified)}: {Modified}");
            return s.ToString();
        }
    }
}
