/*
 * Read helpers that pull display details for signatures and sender blocks out of a SenderProfile.
 * Most helpers throw ApplicationException when the profile or its preferences are missing, but
 * return null when the particular item is absent. GetLocationName instead returns an empty string
 * when the profile is missing.
 */
namespace Torbero.Domain.Models.Crm
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;

    using Torbero.Domain.Models.Extensions;
    using Torbero.Domain.Models.Roster;

    public static class SenderProfileExtensions
    {
        /// <summary>Gets the signature block preferences for the requested broker.</summary>
        public static string GetSignatureBlockPreference(this SenderProfile senderProfile)
        {
            // Entries must be non-null, and each entry's Name must be non-null too, or the match
            // below throws.
            if (senderProfile?.Preferences?.Entries == null)
            {
                throw new ApplicationException("Could not find broker preferences");
            }

            // Names match case-insensitively and ordinally, and the first match wins; an empty
            // value is reported as null.
            var preference = senderProfile.Preferences.Entries.FirstOrDefault(x => x.Name.Equals("signatureBlock", StringComparison.OrdinalIgnoreCase));
            if (!string.IsNullOrEmpty(preference?.Value))
            {
                return preference.Value;
            }

            return null;
        }

        /// <summary>
        /// Returns only publicly displayed numbers: a primary public phone first, then any public
        /// phone. A primary phone without PublicDisplay is skipped, e.g. phones [primary hidden,
        /// public] give the public one.
        /// </summary>
        public static string GetPrimaryPhone(this SenderProfile senderProfile)
        {
            if (senderProfile?.Profile == null)
            {
                throw new ApplicationException("Could not find broker profile");
            }

            var broker = senderProfile.Profile;
            if (broker.Phones == null || !broker.Phones.Any())
            {
                return null;
            }

            var phone = broker.Phones.FirstOrDefault(x => x.Primary && x.PublicDisplay);
            if (phone == null)
            {
                phone = broker.Phones.FirstOrDefault(x => x.PublicDisplay);
            }

            if (!string.IsNullOrEmpty(phone?.Number))
            {
                return phone.Number;
            }

            return null;
        }

        /// <summary>Gets the phone numbers of the sender.</summary>
        public static IEnumerable<Torbero.Domain.Models.Roster.Phone> GetPhones( this SenderProfile senderProfile )
        {
            if( senderProfile?.Profile == null )
            {
                throw new ApplicationException( "Could not find broker profile" );
            }

            var broker = senderProfile.Profile;
            if( broker.Phones == null || !broker.Phones.Any() )
            {
                return null;
            }

            // Returns null, not an empty sequence, when there are no phones, but an empty sequence
            // when none are public. The filter runs lazily.
            return broker.Phones.Where( x => x.PublicDisplay ).OrderByDescending( x => x.PublicDisplay );
        }

        /// <summary>Functions as a guard that the account is a user and returns their job title.</summary>
        public static string GetTitle(this SenderProfile senderProfile)
        {
            if (senderProfile?.Profile == null)
            {
                throw new ApplicationException("Could not find account profile");
            }

            // Profile types other than User yield null rather than throwing.
            var user = senderProfile.Profile as Torbero.Domain.Models.Roster.User;
            if (user == null)
            {
                return null;
            }

            if (string.IsNullOrWhiteSpace(user.Title))
            {
                return null;
            }

            return user.Title;
        }

        /// <summary>Returns a HTML formatted string of all relevant location details.</summary>
        public static string GetLocation(this SenderProfile senderProfile, string lineSeparator = "<br />")
        {
            if (senderProfile?.Profile == null)
            {
                throw new ApplicationException("Could not find broker profile");
            }

            var broker = senderProfile.Profile;

            if (broker.Location == null)
            {
                return null;
            }

            // Address lines come first, then a single combined city/state/zip line. Blank parts
            // are left out, and the separator joins only the parts present.
            var locationDetails = new List<string>();

            if (!string.IsNullOrEmpty(broker.Location.Address))
            {
                locationDetails.Add(broker.Location.Address);
            }

            if (!string.IsNullOrEmpty(broker.Location.Address2))
            {
                locationDetails.Add(broker.Location.Address2);
            }

            var cityStateZip = new StringBuilder();

            if (!string.IsNullOrEmpty(broker.Location.City))
            {
                cityStateZip.Append(broker.Location.City);
            }

            if (!string.IsNullOrEmpty(broker.Location.StateCode))
            {
                if (cityStateZip.Length > 0)
                {
                    cityStateZip.Append(", ");
                }

                cityStateZip.Append(broker.Location.StateCode);
            }

            if (!string.IsNullOrEmpty(broker.Location.Zip))
            {
                if (cityStateZip.Length > 0)
                {
                    // A comma goes before the zip only when there is no state, e.g. "City, ST
                    // 12345" versus "City, 12345".
                    cityStateZip.Append(string.IsNullOrEmpty(broker.Location.StateCode) ? ", " : " ");
                }

                cityStateZip.Append(broker.Location.Zip);
            }

            if (cityStateZip.Length > 0)
            {
                locationDetails.Add(cityStateZip.ToString());
            }

            // A location with every field empty gives an empty string, not null.
            return String.Join(lineSeparator, locationDetails);
        }

        /// <summary>Functions as a guard that if there is a location that a location name is returned.</summary>
        public static string GetLocationName(this SenderProfile senderProfile)
        {
            if (senderProfile?.Profile == null)
            {
                return string.Empty;
            }

            // May still return null when the profile has no LocationName.
            return senderProfile.Profile.LocationName;
        }
    }
}
