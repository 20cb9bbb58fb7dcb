using System;
using Torbero.Domain.Models.RealEstate.Media;
using Torbero.Domain.Models.Roster;
using Torbero.Utility;

namespace Torbero.Domain.Models.RealEstate
{
    /// <summary>
    /// Represents a particular listing open house or showing
    /// </summary>
    public class OpenHouse
    {
        /// <summary>
        /// Gets or sets the listing identifier.
        /// </summary>
        /// <value>The listing identifier.</value>
        public int ListingId { get; set; } = default(int);

        /// <summary>
        /// Gets or sets the date.
        /// </summary>
        /// <value>The date.</value>
        public DateTimeOffset Date { get; set; } = default(DateTimeOffset);

        /// <summary>
        /// Gets or sets the duration.
        /// </summary>
        /// <value>The duration.</value>
        public TimeSpan Duration { get; set; } = default(TimeSpan);

        /// <summary>
        /// Gets or sets the description.
        /// </summary>
        /// <value>The description.</value>
        public string Description { get; set; } = default(string);

        /// <summary>
        /// Gets or sets the virutal.
        /// </summary>
        /// <value>The virutal.</value>
        public System.Uri Virtual { get; set; } = default(System.Uri);

      
        /// <inheritdoc />
        /// <summary>
        /// Writes the <see cref="T:System.String" /> representation of this instance.
        /// </summary>
        /// <returns>The string representation of this instance.</returns>
        public override string ToString()
        {
            // base here is object, so the first line is the type name.
            var sb = new System.Text.StringBuilder();
            sb.AppendLine(base.ToString());
            sb.AppendLine($"{nameof(ListingId)}: {ListingId}");
            // Date is a DateTimeOffset, so the printed value carries its offset.
            sb.AppendLine($"{nameof(Date)}: {Date}");
            sb.AppendLine($"{nameof(Duration)}: {Duration}");
            sb.AppendLine("Description: " + Description);
            sb.AppendLine($"{nameof(Virtual)}: {Virtual}");
            return sb.ToString();
        }

    }

    /// <summary>
    /// Represents an open house with additional info about the listing itself.
    /// </summary>
    public class OpenHouseLead : OpenHouseSignIn
    {
        /// <summary>
        /// Gets or sets the owner id.
        /// </summary>
        /// <value>The owner id.</value>
        public int OwnerId { get; set; } = default(int);

        /// <summary>
        /// Gets or sets the email validation score.
        /// </summary>
        /// <value>The email validation score.</value>
        public double EmailValidationScore { get; set; } = default(double);

        /// <summary>
        /// Gets or sets whether the email validation score has been overridden.
        /// </summary>
        public bool EmailValidationScoreOverride { get; set; } = default(bool);
        
        /// <inheritdoc />
        /// <summary>
        /// Writes the <see cref="T:System.String" /> representation of this instance.
        /// </summary>
        /// <returns>The string representation of this instance.</returns>
        public override string ToString()
        {
            // The base output supplies the sign-in fields, so only the lead-specific values are
            // added here.
            var sb = new System.Text.StringBuilder();
            sb.AppendLine(base.ToString());
            sb.AppendLine($"{nameof(OwnerId)}: {OwnerId}");
            sb.AppendLine($"{nameof(EmailValidationScore)}: {EmailValidationScore}");
            sb.AppendLine($"{nameof(EmailValidationScoreOverride)}: {EmailValidationScoreOverride}");
            return sb.ToString();
        }

    }

    /// <summary>
    /// Represents an open house with additional info about the listing itself.
    /// </summary>
    public class OpenHouseListing : OpenHouse
    {
        /// <summary>
        /// Gets or sets the mls listing id.
        /// </summary>
        /// <value>The name of the MLS listing.</value>
        public string MlsListingId { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets the photos.
        /// </summary>
        /// <value>The photos.</value>
        public System.Collections.Generic.IEnumerable<System.Uri> Photos { get; set; } = Array.Empty<System.Uri>();

        /// <summary>
        /// Gets or sets the address.
        /// </summary>
        /// <value>The address.</value>
        public Address Address { get; set; } = new Address();

        /// <inheritdoc />
        /// <summary>
        /// Writes the <see cref="T:System.String" /> representation of this instance.
        /// </summary>
        /// <returns>The string representation of this instance.</returns>
        public override string ToString()
        {
            // The OpenHouse base writes the showing fields first. Address and Photos are
            // initialised non-null, but a caller can still assign null.
            var sb = new System.Text.StringBuilder();
            sb.AppendLine(base.ToString());
            sb.AppendLine($"{nameof(Address)}: {Address}");
            sb.AppendLine("MlsListingId: " + MlsListingId);
            sb.AppendLine("Photos: " + Photos.ToCommaSeparatedValues());
            return sb.ToString();
        }
    }

    /// <summary>
    /// Represents the template people fill out to sign in for an open house
    /// </summary>
    public class OpenHouseSignIn
    {
        /// <summary>
        /// Gets or sets the listing identifier.
        /// </summary>
        /// <value>The listing identifier.</value>
        public int ListingId { get; set; } = default(int);

        /// <summary>
        /// Gets or sets the first name.
        /// </summary>
        /// <value>The first name.</value>
        public string FirstName { get; set; }

        /// <summary>
        /// Gets or sets the last name.
        /// </summary>
        /// <value>The last name.</value>
        public string LastName { get; set; }

        /// <summary>
        /// Gets or sets the email.
        /// </summary>
        /// <value>The email.</value>
        public string Email { get; set; }

        /// <summary>
        /// Gets or sets the phone.
        /// </summary>
        /// <value>The phone.</value>
        public string Phone { get; set; }

        /// <inheritdoc />
        /// <summary>
        /// Writes the <see cref="T:System.String" /> representation of this instance.
        /// </summary>
        /// <returns>The string representation of this instance.</returns>
        public override string ToString()
        {
            // base here is object. The contact fields are written as entered and may be null.
            var sb = new System.Text.StringBuilder();
            sb.AppendLine(base.ToString());
            sb.AppendLine($"{nameof(ListingId)}: {ListingId}");
            sb.AppendLine("FirstName: " + FirstName);
            sb.AppendLine("LastName: " + LastName);
            sb.AppendLine("Email: " + Email);
            sb.AppendLine("Phone: " + Phone);
            return sb.ToString();
        }
    }
}
