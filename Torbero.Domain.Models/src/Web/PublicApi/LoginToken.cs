using Torbero.Utility;

using Newtonsoft.Json;

using System;
using System.Text;

namespace Torbero.Domain.Models.Web.PublicApi
{
    /// <summary>
    ///     Represents a partial schema when logging into services backed by OAuth.
    /// </summary>
    public class LoginToken
    {
        /// <summary>
        ///     Required. OAuth token for authentication with the services.
        /// </summary>
        [JsonProperty("access_token")]
        public string AccessToken = string.Empty;

        /// <summary>
        ///     Optional. When <see cref="AccessToken" /> expires.
        /// </summary>
        [JsonProperty(".expires")]
        public string Expires = string.Empty;

        /// <summary>
        ///     Optional. When <see cref="AccessToken" /> was issued.
        /// </summary>
        [JsonProperty(".issued")]
        public string Issued = string.Empty;

        /// <summary>
        ///     Optional. How long the <see cref="AccessToken" /> expires.
        /// </summary>
        [JsonProperty("expires_in")]
        public int ExpiresIn;

        /// <summary>
        ///     Optional. The type of token being issued.
        /// </summary>
        /// <remarks>
        ///     The JSON property name has a terminating ';'.
        /// </remarks>
        [JsonProperty("token_type;")]
        public string TokenType = string.Empty;

        /// <summary>
        ///     Optional. The username that was validated.
        /// </summary>
        [JsonProperty("userName")]
        public string UserName = string.Empty;

        /// <summary>
        /// Only the first five characters of the token are written, and only when it is longer than
        /// eight characters. A token of eight characters or fewer prints nothing, so short values
        /// never appear in logs.
        /// </summary>
        public override string ToString()
        {
            string partialToken = string.Empty;
            if (!String.IsNullOrWhiteSpace(AccessToken) && AccessToken.Length > 8)
            {
                // For example, a token "abcdefghij" is shown as "abcde...".
                partialToken = AccessToken.Substring(0, 5) + "...";
            }

            StringBuilder sb = new StringBuilder();
            sb.AppendLine(base.ToString());
            sb.AppendLine("AccessToken(partial): " + partialToken);
            sb.AppendLine("Expires: " + Expires);
            sb.AppendLine($"{nameof(ExpiresIn)}: {ExpiresIn}");
            sb.AppendLine("Issued: " + Issued);
            sb.AppendLine("TokenType: " + TokenType);
            sb.AppendLine("UserName: " + UserName);

            return sb.ToString();
        }
    }
}
