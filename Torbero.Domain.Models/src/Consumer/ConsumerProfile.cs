/*
 * Holds a consumer's name, contact and postal fields, an optional roster account link, and a
 * ConsumerSettings object that is created along with the profile.
 */
using System.ComponentModel;
using System.Text;

namespace Torbero.Domain.Models.Consumer
{
    public class ConsumerProfile
    {
        public string FirstName { get; set; }

        public string LastName { get; set; }

        public string Phone { get; set; }

        /// <summary>
        /// The attribute only describes the default. The initializer is what sets true on new
        /// instances.
        /// </summary>
        [DefaultValue(true)]
        public bool PhoneIsSms { get; set; } = true;

        public string Address { get; set; }

        public string City { get; set; }

        public string State { get; set; }

        public string PostalCode { get; set; }
        
        /// <summary>
        /// ConsumerUser.Owners reads this value, and when it is null the user reports no owners.
        /// </summary>
        public int? RosterAccountId { get; set; }

        public ConsumerSettings Settings { get; set; } = new ConsumerSettings();

        /// <summary>
        /// Contact and address fields are left out. Settings is printed through its own ToString,
        /// so its lines appear inline here.
        /// </summary>
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.AppendLine(base.ToString());
            sb.AppendLine($"FirstName: {FirstName}");
            sb.AppendLine($"LastName: {LastName}");
            sb.AppendLine($"{nameof(RosterAccountId)}: {RosterAccountId}");
            sb.AppendLine($"{nameof(Settings)}: {Settings}");
            return sb.ToString();
        }
    }
}
