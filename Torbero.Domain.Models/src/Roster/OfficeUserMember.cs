namespace Torbero.Domain.Models.Roster
{
    using System.Collections.Generic;
    using System.ComponentModel;

    public class OfficeUserMember
    {
        public int Id { get; set; }

        public UserSelection User { get; set; }

        /// <summary>
        /// DefaultValue attributes match the initializers, so members are primary and public unless
        /// told otherwise. Personas starts empty.
        /// </summary>
        [DefaultValue(true)]
        public bool IsPrimaryOffice { get; set; } = true;

        /// <summary>
        /// Flag if appropriate for display in a public setting.
        /// Some agents only participate in the back office and shouldn't be displayed
        /// in the public website.
        /// </summary>
        [DefaultValue(true)]
        public bool PublicDisplay { get; set; } = true;

        public List<PersonaSelection> Personas { get; set; } = new List<PersonaSelection>();
    }
}
