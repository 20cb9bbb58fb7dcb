/*
 * Helpers for inquiries: a one-line contact text for SMS, a public listing URL built from
 * configuration, and a case-folded copy of a string-keyed dictionary.
 */
namespace Torbero.Domain.Models.Message
{
    using Torbero.Configuration;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;

    public static class Extensions
    {
        /// <summary>
        /// Joins the non-blank name, phone and email with single spaces and trims the end, so blank
        /// parts leave no gaps; null input gives an empty string.
        /// </summary>
        public static string ToContactForSms(this InformationRequest value)
        {
            if (value == null)
            {
                return string.Empty;
            }
            var builder = new StringBuilder();
            if (!string.IsNullOrWhiteSpace(value.ConsumerName))
            {
                builder.Append(value.ConsumerName);
                builder.Append(' ');
            }

            if (!string.IsNullOrWhiteSpace(value.ConsumerPhone))
            {
                builder.Append(value.ConsumerPhone);
                builder.Append(' ');
            }

            if (!string.IsNullOrWhiteSpace(value.ConsumerEmail))
            {
                builder.Append(value.ConsumerEmail);
            }

            return builder.ToString().Trim();
        }

        public static Uri ToListingLink(this ListingInformationRequest value)
        {
            if (value == null)
            {
                return null;
            }

            var domain = ConfigurationUtil.ReadAppSettingStringList("SiteBuilder.DefaultDomains", new string[] { "homes.example" }).First();
            var builder = new UriBuilder
            {
                Scheme = "https",
                Host = "www." + domain,
                Path = "listing/" + value.ListingId.ToString()
            };

            return builder.Uri;
        }

        public static IDictionary<string, object> ToLowerCaseKeys(
            this IDictionary<string, object> values)
        {
            // Keys are copied to a list and results go into a new dictionary, leaving the input
            // untouched; keys differing only by case collide, and the one enumerated last wins.
            var keys = values.Keys.ToList();
            var result = new Dictionary<string, object>();
            foreach (var key in keys)
            {
                result[key.ToLower()] = values[key];
            }

            return result;
        }
    }
}
