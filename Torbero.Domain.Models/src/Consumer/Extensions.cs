/*
 * Extension helpers for consumer models. ValidatePolygon normalizes a saved search's polygon
 * values into a single comma-joined string. The other helpers turn a user name into a MailAddress,
 * read notification switches through a possibly null profile and settings, fill in missing
 * settings, build an app id, and clear subscription Guids for some subscription types. Every
 * helper except GetAppId accepts a null receiver.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Mail;
using Torbero.Utility;

namespace Torbero.Domain.Models.Consumer
{
    public static class Extensions
    {
        /// <summary>
        /// Accepts polygon values either as whole strings that each hold an even count of at least
        /// six values, or as loose parts. Loose parts are checked and then joined, so both
        /// ["1","2","3","4","5","6"] and ["1,2","3,4","5,6"] become ["1,2,3,4,5,6"].
        /// </summary>
        public static SavedSearch ValidatePolygon(this SavedSearch savedSearch)
        {
            if (savedSearch == null)
            {
                return null;
            }
            // A null Criteria, a null Polygon and an empty Polygon all return the search
            // untouched. The null-conditional chain yields null, and ?? turns that into true.
            if (!savedSearch.Criteria?.Polygon?.Any() ?? true)
            {
                return savedSearch;
            }
            // Already-joined form: when every element holds an even count of at least six values,
            // nothing changes.
            if (savedSearch.Criteria.Polygon.All(value => value.Split(',').Length >= 6 && value.Split(',').Length % 2 == 0))
            {
                return savedSearch;
            }
            // All bare values: the element count must be even and at least six, otherwise
            // InvalidDataException is thrown.
            if (savedSearch.Criteria.Polygon.All(value => value.Split(',').Length == 1))
            {
                if (savedSearch.Criteria.Polygon.Count() % 2 != 0 || savedSearch.Criteria.Polygon.Count() < 6)
                {
                    throw new InvalidDataException("Data for polygon points is uneven.");
                }
            }
            // Mixed case: any element containing commas must hold an even count of values.
            // Single-value elements are not checked in this loop.
            foreach (var polygon in savedSearch.Criteria.Polygon.ToListEmptyForNull())
            {
                var split = polygon.Split(',').Length;
                if (split > 1)
                {
                    if (split % 2 != 0)
                    {
                        throw new InvalidDataException("Data for polygon points is uneven.");
                    }
                }
            }
            // Replaces the sequence with one comma-joined string, so the caller's instance is
            // changed as well as returned.
            savedSearch.Criteria.Polygon = new[] { string.Join(",", savedSearch.Criteria.Polygon) };
            return savedSearch;
        }
        

        /// <summary>
        /// Parses UserName as an email address. A null user gives null, and any parse failure is
        /// rethrown as InvalidDataException carrying the user name and the original exception.
        /// </summary>
        public static MailAddress ToMailAddress(this ConsumerUser value)
        {
            if (value == null)
            {
                return null;
            }
            try
            {
                return new MailAddress(value.UserName);
            }
            catch (Exception exception)
            {
                throw new InvalidDataException("Failed to create a MailAddress object from " + value.UserName, exception);
            }
        }

        /// <summary>
        /// Returns false when the user, its Profile or its Settings is null; otherwise returns
        /// NotifyAllEnabled.
        /// </summary>
        public static bool NotificationsEnabled(this ConsumerUser value)
        {
            if (value == null)
            {
                return false;
            }
            if (value.Profile == null)
            {
                return false;
            }
            if (value.Profile.Settings == null)
            {
                return false;
            }
            return value.Profile.Settings.NotifyAllEnabled;
        }

        /// <summary>
        /// Same null handling, but returns NotifyFavoritesEnabled. NotifyAllEnabled is not
        /// consulted.
        /// </summary>
        public static bool FavoritesNotificationEnabled(this ConsumerUser value)
        {
            if (value == null)
            {
                return false;
            }
            if (value.Profile == null)
            {
                return false;
            }
            if (value.Profile.Settings == null)
            {
                return false;
            }
            return value.Profile.Settings.NotifyFavoritesEnabled;
        }

        /// <summary>
        /// Fills a missing Profile or Settings with new instances, whose defaults turn
        /// notifications on, and returns the same user.
        /// </summary>
        public static ConsumerUser EnsureSettings(this ConsumerUser value)
        {
            if (value == null)
            {
                return null;
            }
            if (value.Profile == null)
            {
                value.Profile = new ConsumerProfile();
            }
            if (value.Profile.Settings == null)
            {
                value.Profile.Settings = new ConsumerSettings();
            }
            return value;
        }

        /// <summary>
        /// Joins OS and InstallId with a pipe. A null value throws because its members are read
        /// directly.
        /// </summary>
        public static string GetAppId(this AppInstallation value)
        {
            return $"{value.OS}|{value.InstallId}";
        }

        /// <summary>
        /// Null input gives an empty array. Otherwise the result is a new list holding the same
        /// subscription objects.
        /// </summary>
        public static IEnumerable<NotificationSubscription> ClearConsumerGuid(this IEnumerable<NotificationSubscription> value)
        {
            if (value == null)
            {
                return new NotificationSubscription[0];
            }
            // ToList enumerates the input once. The objects are shared, so the Guid edits below
            // also show through the caller's sequence.
            var subscriptions = value.ToList();
            foreach (var subscription in subscriptions)
            {
                // All, Favorites and Unknown subscriptions lose their Guid; any other type keeps
                // it.
                switch (subscription.Type)
                {
                    case SubscriptionType.All:
                    case SubscriptionType.Favorites:
                    case SubscriptionType.Unknown:
                        subscription.Guid = Guid.Empty;
                        break;
                }
            }
            return subscriptions;
        }
    }
}
