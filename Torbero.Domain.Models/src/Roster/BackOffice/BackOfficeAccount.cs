/*
 * Abstract base for the back-office office, team and user records, holding activity, affiliate,
 * contact, media and social fields. Its ToString starts with object's default text, then writes
 * alias, phone, image and video, and derived overrides add their own lines after these. IsActive,
 * IsAffiliate and SocialMedia are not printed.
 */
using System;
using System.Text;

namespace Torbero.Domain.Models.Roster.BackOffice
{
    public abstract class BackOfficeAccount
    {
        public bool IsActive { get; set; } = true;
        public bool IsAffiliate { get; set; }
        public string Alias { get; set; }
        public string PrimaryPhone { get; set; }
        public Uri Image { get; set; }
        public Uri Video { get; set; }
        public SocialMedia SocialMedia { get; set; } = new SocialMedia();

        /// <summary>
        /// Gets a string representation of the BackOfficeAccount.
        /// </summary>
        public override string ToString()
        {
            var sb = new StringBuilder();

            // object's ToString returns the runtime type's full name, so a BackOfficeUser prints
            // its own type name on this line.
            sb.AppendLine(base.ToString());
            sb.AppendLine($"Alias: {Alias}");
            sb.AppendLine($"PrimaryPhone: {PrimaryPhone}");
            sb.AppendLine($"{nameof(Image)}: {Image}");
            sb.AppendLine($"{nameof(Video)}: {Video}");

            return sb.ToString();
        }
    }
}
