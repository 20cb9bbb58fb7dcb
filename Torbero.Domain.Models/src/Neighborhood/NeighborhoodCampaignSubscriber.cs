/*
 * A campaign subscriber with a contact's first name, last name and email, from which DisplayName
 * and Initials are computed on every read. Both computed properties discard any value assigned to
 * them.
 */
using System.Text;
using Torbero.Domain.Models.Crm;
using static System.String;

namespace Torbero.Domain.Models.Neighborhood
{
    public class NeighborhoodCampaignSubscriber : MarketInsightsSubscriber
    {
        /// <summary>
        /// Numbered Active 0, Unsubscribed 1, ConvertedToPropertyTracker 2. It is a different type
        /// from the Status behind the inherited SubscriptionStatus, which has an Unknown member,
        /// and inside this class the bare name Status means this enum.
        /// </summary>
        public enum Status
        {
            Active,
            Unsubscribed,
            ConvertedToPropertyTracker
        }

        public string DisplayName
        {
            // Appends the first name plus a space, then the last name, skipping blank parts, and
            // falls back to Email only when both are blank: "A" and "B" give "A B", "A" with a
            // blank last name gives "A " with a trailing space, and two blanks give Email, or an
            // empty string when Email is null.
            get
            {
                var stringBuilder = new StringBuilder();
                if (!IsNullOrWhiteSpace(this.FirstName))
                {
                    stringBuilder.Append(this.FirstName);
                    stringBuilder.Append(" ");
                }

                if (!IsNullOrWhiteSpace(this.LastName))
                    stringBuilder.Append(this.LastName);

                if (stringBuilder.Length > 0)
                    return stringBuilder.ToString();

                stringBuilder.Append(this.Email);
                return stringBuilder.ToString();
            }
            set { }
        }

        public string FirstName { get; set; }
        public string LastName { get; set; }

        public string Initials
        {
            // Calls the ToInitials extension with FirstName as its receiver and LastName and Email
            // as arguments.
            get => this.FirstName.ToInitials(this.LastName, this.Email);
            set { }
        }

        public string Email { get; set; }

        public override string ToString()
        {
            var builder = new StringBuilder();

            builder.AppendLine(base.ToString());
            builder.AppendLine($"FirstName: {this.FirstName}");
            builder.AppendLine($"LastName: {this.LastName}");
            builder.AppendLine($"Email: {this.Email}");
            builder.AppendLine($"Initials: {this.Initials}");
            builder.AppendLine($"DisplayName: {this.DisplayName}");

            return builder.ToString();
        }
    }
}
