/*
 * Reads the API session id from request headers and converts between the internal API session
 * models and their tracking forms. The header is matched ignoring case and parsed to a Guid, and
 * absence or bad text gives null. ToAction starts an ApiSessionAction from an ApiContext, and
 * SetMethod and ValidateMethod stamp it with the calling method and its service. The ToApi and
 * ToTracking pairs map sessions, actions and their data both ways, creating a Guid wherever an
 * incoming id is null or empty.
 */
using Torbero.Domain.Models.Api;
using Torbero.Utility;
using System.Net.Http;
using System.Reflection;

namespace Torbero.Domain.Models
{
    public static class DomainModelExtensions
    {
        public static Guid? ToApiSessionId(this HttpRequestMessage? value)
        {
            if (value == null)
            {
                return null;
            }

            // HttpRequestHeaders enumerates as pairs of a name and a sequence of strings, so this
            // call binds to the overload below.
            return ToApiSessionId(value.Headers);
        }

        public static Guid? ToApiSessionId(this IEnumerable<KeyValuePair<string, IEnumerable<string>>>? value)
        {
            // The header name is compared with OrdinalIgnoreCase, so "x-apisession" matches too;
            // whatever text comes back is parsed by ToGuid.
            var headerValue = Torbero.Utility.CollectionExtensions.FirstValue(value, ApiKeys.RequestHeader, StringComparison.OrdinalIgnoreCase);

            return ToGuid(headerValue);
        }

        /// <summary>
        /// Overload for header collections whose values are string arrays; it ends in the same
        /// ToGuid parse.
        /// </summary>
        public static Guid? ToApiSessionId(this IEnumerable<KeyValuePair<string, string[]>>? value)
        {
            var headerValue = value.FirstValue(ApiKeys.RequestHeader, StringComparison.OrdinalIgnoreCase);
            return ToGuid(headerValue);
        }

        private static Guid? ToGuid(string? headerValue)
        {
            // Guid.TryParse returns false for null, empty or malformed text, so no exception
            // escapes. For example, "abc" gives null, while 32 hex digits, with or without
            // hyphens, give that Guid.
            if (Guid.TryParse(headerValue, out var apiSessionId))
            {
                return apiSessionId;
            }

            return null;
        }

        /// <summary>
        /// The new action gets a fresh id and the current UTC time and copies the session and user
        /// ids. With no method given, Service and Method stay empty strings.
        /// </summary>
        public static ApiSessionAction? ToAction(this ApiContext value, MethodBase? method = null)
        {
            if (value == null)
            {
                return null;
            }

            var action = new ApiSessionAction
            {
                Id = Guid.NewGuid(),
                DateTime = DateTime.UtcNow,
                ApiSessionId = value.ApiSessionId,
                UserId = value.UserId
            };

            if (method == null)
            {
                return action;
            }

            // SetMethod returns its own non-null input here, so the action is never null on this
            // path.
            action = action.SetMethod(method);
            return action;
        }

        public static ApiSessionAction? SetMethod(this ApiSessionAction value, MethodBase method)
        {
            if (value == null)
            {
                return null;
            }

            if (method == null)
            {
                return value;
            }

            // Service is the declaring type's name with every "Service" substring removed. For
            // example, method Get on UserService gives Method "Get" and Service "User", and a
            // method with no declaring type gives "Unknown".
            value.Method = method.Name;
            value.Service = method.DeclaringType?.Name.Replace("Service", string.Empty) ?? "Unknown";
            return value;
        }

        public static ApiSessionAction? ValidateMethod(this ApiSessionAction value, MethodBase method)
        {
            if (value == null)
            {
                return null;
            }

            //only need to set the method once
            if (string.IsNullOrWhiteSpace(value.Method) == false)
            {
                return value;
            }

            return value.SetMethod(method);
        }

        /// <summary>
        /// Unlike the nullable variants above, this throws ArgumentNullException on a null action;
        /// otherwise it sets the method only if none is recorded yet.
        /// </summary>
        public static ApiSessionAction ValidateAction(this ApiSessionAction action, MethodBase method)
        {
            if (action == null)
            {
                throw new ArgumentNullException(nameof(action));
            }

            action = action.ValidateMethod(method);
            return action;
        }

        /// <summary>
        /// Maps a tracking session to an ApiSession. SiteOwner and SoftBrandingId are not carried
        /// over, and the branding id comes from the caller.
        /// </summary>
        public static ApiSession? ToApi(this TrackingSession value, int? appBrandingId)
        {
            if (value == null)
            {
                return null;
            }

            // ToNonEmpty swaps a null or Guid.Empty tracking id for a new Guid, so the session
            // always gets a non-empty id.
            var session = new ApiSession
            {
                Id = value.Id.ToNonEmpty(),
                ApiKeyId = value.ApiKeyId,
                AppBrandingId = appBrandingId,
                Ip = value.Ip,
                SiteHost = value.SiteHost,
                UserAgent = value.UserAgent
            };

            // A missing Created keeps the constructor's UtcNow default rather than
            // DateTime.MinValue.
            if (value.Created.HasValue)
            {
                session.Created = value.Created.Value;
            }

            return session;
        }

        /// <summary>
        /// The caller supplies siteOwner because ApiSession has no such field. AppBrandingId,
        /// Version and Revision are not copied, and SoftBrandingId stays null.
        /// </summary>
        public static TrackingSession? ToTracking(this ApiSession value, string? siteOwner)
        {
            if (value == null)
            {
                return null;
            }

            return new TrackingSession
            {
                Id = value.Id,
                Created = value.Created,
                ApiKeyId = value.ApiKeyId,
                Ip = value.Ip,
                SiteHost = value.SiteHost,
                SiteOwner = siteOwner,
                UserAgent = value.UserAgent
            };
        }

        /// <summary>
        /// Method and Service are set to empty strings, so a later ValidateMethod call fills them
        /// in; TargetType keeps its empty default.
        /// </summary>
        public static ApiSessionAction? ToApi(this TrackingAction? value, Guid trackingSessionId, int? userId)
        {
            if (value == null)
            {
                return null;
            }

            // A missing DateTime falls back to the current UTC time and a null or empty id to a
            // new Guid. A repeated or null key in either data array throws during the dictionary
            // conversion.
            return new ApiSessionAction
            {
                ApiSessionId = trackingSessionId,
                Data = value.Data.ToTracking(),
                DateTime = value.DateTime.GetValueOrDefault(DateTime.UtcNow),
                Id = value.Id.ToNonEmpty(),
                Method = string.Empty,
                OldData = value.OldData.ToTracking(),
                Scope = value.Scope,
                Service = string.Empty,
                TargetGuid = value.TargetGuid,
                TargetId = value.TargetId,
                UserId = userId
            };
        }

        /// <summary>
        /// Service, Method, UserId, ApiSessionId and TargetType are dropped because TrackingAction
        /// has no fields for them.
        /// </summary>
        public static TrackingAction? ToTracking(this ApiSessionAction? value)
        {
            if (value == null)
            {
                return null;
            }

            return new TrackingAction
            {
                Id = value.Id,
                Data = value.Data.ToApi(),
                DateTime = value.DateTime,
                OldData = value.OldData.ToApi(),
                Scope = value.Scope,
                TargetGuid = value.TargetGuid,
                TargetId = value.TargetId
            };
        }

        /// <summary>
        /// A null array gives an empty dictionary, so converted actions never get null data. For
        /// example, pairs (a, 1) and (b, 2) give a two-entry dictionary.
        /// </summary>
        public static ApiSessionAction.DataDictionary ToTracking(this TrackingKeyValue[]? values)
        {
            var trackingData = new ApiSessionAction.DataDictionary();

            if (values == null)
            {
                return trackingData;
            }

            // Add is used rather than the indexer: a repeated key throws ArgumentException and a
            // null key throws ArgumentNullException, instead of the last value silently winning.
            foreach (TrackingKeyValue keyValue in values)
            {
                trackingData.Add(keyValue.Key, keyValue.Value);
            }

            return trackingData;
        }

        /// <summary>
        /// Builds the array in the dictionary's enumeration order; null input gives an empty array,
        /// never null.
        /// </summary>
        public static TrackingKeyValue[] ToApi(this ApiSessionAction.DataDictionary? values)
        {
            var api = new List<TrackingKeyValue>();
            if (values == null)
            {
                return api.ToArray();
            }

            api.AddRange(values.Select(value => new TrackingKeyValue
            {
                Key = value.Key,
                Value = value.Value
            }));


            return api.ToArray();
        }

        /// <summary>
        /// Null and Guid.Empty both yield a fresh Guid, and any other value passes through
        /// unchanged; internal, so only this assembly can call it.
        /// </summary>
        internal static Guid ToNonEmpty(this Guid? value)
        {
            if (value.HasValue == false)
                return Guid.NewGuid();

            if (value.Value == Guid.Empty)
                return Guid.NewGuid();

            return value.Value;
        }
    }
}
