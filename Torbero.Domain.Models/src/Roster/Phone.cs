namespace Torbero.Domain.Models.Roster
{
    using System.Text;

    /// <summary>
    /// Account.PrimaryPhone returns the first Phone in the list whatever its Primary flag says, so
    /// order matters.
    /// </summary>
    public class Phone
    {
        public int Id { get; set; }

        public string Number { get; set; }

        public string Extension { get; set; }

        /// <summary>
        /// Flag if appropriate for display in a public setting.
        /// Some contacts use a phone number that shouldn't be published
        /// </summary>
        public bool PublicDisplay { get; set; }
        
        public bool IsSms { get; set; } 

        /// <summary>
        /// Phone Type Id and Category [mobile voice, conf phone b, cell number ...]
        /// </summary>
        public PhoneType PhoneType { get; set; }

        /// <summary>
        /// Indicates whether this number is recommended as primary
        /// </summary>
        public bool Primary { get; set; }

        /// <summary>
        /// Omits Extension, PhoneType and PublicDisplay.
        /// </summary>
        public override string ToString()
        {
            var s = new StringBuilder();
            s.AppendLine(base.ToString());
            s.AppendLine($"{nameof(Id)}: {Id}");
            s.AppendLine($"{nameof(IsSms)}: {IsSms}");
            s.AppendLine("Number: " + Number);
            s.AppendLine($"{nameof(Primary)}: {Primary}");
            return s.ToString();
        }
    }
}
