/*
 * Holds a box as four decimal edges: East, North, South and West.
 */
using System.Text;
using Torbero.Utility;

namespace Torbero.Domain.Models.Google
{
    public class GoogleLatLngBounds
    {
        public decimal East { get; set; }
        public decimal North { get; set; }
        public decimal South { get; set; }
        public decimal West { get; set; }

        /// <summary>
        /// Prints the type name from base.ToString(), then one "Name: value" line per edge in East,
        /// North, South, West order.
        /// </summary>
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.AppendLine(base.ToString());
            sb.AppendLine($"{nameof(East)}: {East}");
            sb.AppendLine($"{nameof(North)}: {North}");
            sb.AppendLine($"{nameof(South)}: {South}");
            sb.AppendLine($"{nameof(West)}: {West}");

            return sb.ToString();
        }
    }
}
