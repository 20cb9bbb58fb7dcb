/*
 * Holds agreement text, its last update time and whether it was accepted.
 */
namespace Torbero.Domain.Models.Roster
{
    using System;

    public class EulaInfo
    {
        public string Text { get;  set; }

        public DateTime LastUpdated { get; set; }

        public bool AcceptedEula { get; set; }
    }
}
