/*
 * Wraps a REST web API for a mobile app, with one async method per endpoint and one shared
 * RestClient whose base URL, proxy and user agent are exposed as properties. Each method builds a
 * fresh RestRequest with a 15-second timeout, optionally adds a bearer token and the tracking
 * session, and awaits ExecuteAsync on that client. On success most methods return the raw response
 * body unparsed, leaving deserialization to callers. On failure they log status details to the
 * console and return a per-method fallback: an empty string, null, "false", a status description
 * or a user-facing message. Because the client is shared, setting ApiUrl, Proxy or UserAgent
 * changes every request sent afterwards.
 */
using Torbero.Domain.Models.Api;
using Torbero.Domain.Models.Consumer;
using Torbero.Domain.Models.Mobile;
using Torbero.Domain.Models.Search;
using TORBERO.Mobile.Shared.Interfaces;
using TORBERO.Mobile.Shared.Models;
using Microsoft.AppCenter;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RestSharp;
using System;
using System.Globalization;
using System.Net;
using System.Threading.Tasks;

namespace TORBERO.Mobile.Shared.Handlers
{
	/// <summary>
	/// ServiceClient for TORBERO API.
	/// </summary>
	internal class TorberoServiceClient : IServiceClient
	{
		/// <summary>
		/// The single client every method sends through; the base URL given at construction is
		/// combined with each request's relative path.
		/// </summary>
		private readonly RestClient _restClient;
		/// <summary>
		/// Per-request timeout in milliseconds, as RestSharp reads RestRequest.Timeout, so 15000 is
		/// 15 seconds for every call.
		/// </summary>
		private const int TimeOut = 15000;

		/// <summary>
		/// Reads and replaces the client's base address; the setter builds a Uri, so a null or
		/// malformed value throws there instead of at the next request.
		/// </summary>
		public string ApiUrl
		{
			get
			{
				return _restClient.BaseUrl.OriginalString;
			}

			set
			{
				_restClient.BaseUrl = new Uri(value);
			}
		}

		/// <summary>
		/// Passes straight through to the shared client, so a proxy set here applies to all later
		/// calls from any method.
		/// </summary>
		public IWebProxy Proxy
		{
			get
			{
				return _restClient.Proxy;
			}

			set
			{
				_restClient.Proxy = value;
			}
		}

		/// <summary>
		/// Client-wide default user agent; methods that have a session also add a "user-agent"
		/// header taken from it.
		/// </summary>
		public string UserAgent
		{
			get
			{
				return _restClient.UserAgent;
			}

			set
			{
				_restClient.UserAgent = value;
			}
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="TorberoServiceClient"/> class.
		/// </summary>
		/// <param name="url">The URL.</param>
		internal TorberoServiceClient(string url)
		{
			// The url becomes the base address that every relative path such as "favorites/" is
			// resolved against.
			_restClient = new RestClient(url);
		}

		/// <summary>
		/// Posts the favorite as a JSON body with a required bearer token; the session, when given,
		/// is sent only as headers. Returns the response body on success and an empty string
		/// otherwise.
		/// </summary>
		public async Task<string> AddFavorite(TrackingSession session, string token, Favorite favorite)
		{
			var request = new RestRequest("favorites/", Method.POST) { Timeout = TimeOut };

			request.AddHeader("authorization", "Bearer " + token);
			request.AddJsonBody(favorite);
			if (session != null)
			{
				request.AddHeader("user-agent", session.UserAgent);
				request.AddHeader("x-apisession", session.Id.ToString());
			}
			// ExecuteAsync reports transport and HTTP failures through the response rather than by
			// throwing, so IsSuccessful is the single success check here.
			var restResponse = await _restClient.ExecuteAsync(request);

			if (restResponse.IsSuccessful)
			{
				return restResponse.Content;
			}
			else
			{
				// The failure path writes status code, description, transport status and any
				// exception to the console, then returns an empty string so callers can treat ""
				// as failure.
				Console.WriteLine(restResponse.StatusCode);
				Console.WriteLine(restResponse.StatusDescription);
				Console.WriteLine(restResponse.ResponseStatus);
				Console.WriteLine(restResponse.ErrorException);
				return string.Empty;
			}
		}
		
		/// <summary>
		/// Same flow as AddFavorite, posting a saved search to "searches/" with the same headers
		/// and the same empty-string failure result.
		/// </summary>
		public async Task<string> AddSavedSearch(TrackingSession session, string token, SavedSearch savedSearch)
		{
			var request = new RestRequest("searches/", Method.POST) { Timeout = TimeOut };

			request.AddHeader("authorization", "Bearer " + token);
			request.AddJsonBody(savedSearch);
			if (session != null)
			{
				request.AddHeader("user-agent", session.UserAgent);
				request.AddHeader("x-apisession", session.Id.ToString());
			}
			var restResponse = await _restClient.ExecuteAsync(request);

			if (restResponse.IsSuccessful)
			{
				return restResponse.Content;
			}
			else
			{
				Console.WriteLine(restResponse.StatusCode);
				Console.WriteLine(restResponse.StatusDescription);
				Console.WriteLine(restResponse.ResponseStatus);
				Console.WriteLine(restResponse.ErrorException);
				return string.Empty;
			}
		}

		/// <summary>
		/// Unlike most methods, the session is sent as request parameters built from its public
		/// properties rather than as headers, and the token is optional; a null or empty token
		/// sends no authorization header.
		/// </summary>
		public async Task<string> EstablishSession(TrackingSession session, string token)
		{
			var request = new RestRequest("tracking/session", Method.POST) { Timeout = TimeOut };

			request.AddObject(session);

			if (!string.IsNullOrEmpty(token))
			{
				request.AddHeader("authorization", "Bearer " + token);
			}

			var restResponse = await _restClient.ExecuteAsync(request);

			if (restResponse.IsSuccessful)
			{
				return restResponse.Content;
			}
			else
			{
				Console.WriteLine(restResponse.StatusCode);
				Console.WriteLine(restResponse.StatusDescription);
				Console.WriteLine(restResponse.ResponseStatus);
				Console.WriteLine(restResponse.ErrorException);
				return string.Empty;
			}
		}

		/// <summary>
		/// idOrAlias is appended to the path as given, so "roster/" plus an alias such as "abc"
		/// requests "roster/abc".
		/// </summary>
		public async Task<string> GetAccount(TrackingSession session, string idOrAlias)
		{
			var request = new RestRequest("roster/" + idOrAlias, Method.GET) { Timeout = TimeOut };

			if (session != null)
			{
				request.AddObject(session);
			}

			var restResponse = await _restClient.ExecuteAsync(request);

			if (restResponse.IsSuccessful)
			{
				return restResponse.Content;
			}
			else
			{
				Console.WriteLine(restResponse.StatusCode);
				Console.WriteLine(restResponse.StatusDescription);
				Console.WriteLine(restResponse.ResponseStatus);
				Console.WriteLine(restResponse.ErrorException);
				return string.Empty;
			}
		}
		
		/// <summary>
		/// Requires a bearer token; with a session present it is sent both as the two headers and
		/// as parameters from its properties.
		/// </summary>
		public async Task<string> GetAccountFavorites(TrackingSession session, string token)
		{
			var request = new RestRequest("favorites", Method.GET) { Timeout = TimeOut };

			request.AddHeader("authorization", "Bearer " + token);
			if (session != null)
			{
				request.AddHeader("user-agent", session.UserAgent);
				request.AddHeader("x-apisession", session.Id.ToString());
				request.AddObject(session);
			}

			var restResponse = await _restClient.ExecuteAsync(request);

			if (restResponse.IsSuccessful)
			{
				return restResponse.Content;
			}
			else
			{
				Console.WriteLine(restResponse.StatusCode);
				Console.WriteLine(restResponse.StatusDescription);
				Console.WriteLine(restResponse.ResponseStatus);
				Console.WriteLine(restResponse.ErrorException);
				return string.Empty;
			}
		}

		/// <summary>
		/// Same header and parameter handling as GetAccountFavorites, against the listings endpoint
		/// for favorites.
		/// </summary>
		public async Task<string> GetAccountFavoriteListings(TrackingSession session, string token)
		{
			var request = new RestRequest($"listings/favorites", Method.GET) { Timeout = TimeOut };

			request.AddHeader("authorization", "Bearer " + token);
			if (session != null)
			{
				request.AddHeader("user-agent", session.UserAgent);
				request.AddHeader("x-apisession", session.Id.ToString());
				request.AddObject(session);
			}

			var restResponse = await _restClient.ExecuteAsync(request);

			if (restResponse.IsSuccessful)
			{
				return restResponse.Content;
			}
			else
			{
				Console.WriteLine(restResponse.StatusCode);
				Console.WriteLine(restResponse.StatusDescription);
				Console.WriteLine(restResponse.ResponseStatus);
				Console.WriteLine(restResponse.ErrorException);
				return string.Empty;
			}
		}

		/// <summary>
		/// Lists the account's saved searches using the same token, header and parameter handling
		/// as the favorites methods.
		/// </summary>
		public async Task<string> GetAccountSavedSearches(TrackingSession session, string token)
		{
			var request = new RestRequest($"searches/", Method.GET) { Timeout = TimeOut };

			request.AddHeader("authorization", "Bearer " + token);
			if (session != null)
			{
				request.AddHeader("user-agent", session.UserAgent);
				request.AddHeader("x-apisession", session.Id.ToString());
				request.AddObject(session);
			}

			var restResponse = await _restClient.ExecuteAsync(request);

			if (restResponse.IsSuccessful)
			{
				return restResponse.Content;
			}
			else
			{
				Console.WriteLine(restResponse.StatusCode);
				Console.WriteLine(restResponse.StatusDescription);
				Console.WriteLine(restResponse.ResponseStatus);
				Console.WriteLine(restResponse.ErrorException);
				return string.Empty;
			}
		}

		/// <summary>
		/// Sends the token but, for the session, only its properties as parameters; the user-agent
		/// and x-apisession headers are not added here.
		/// </summary>
		public async Task<string> GetAccountProfile(TrackingSession session, string token)
		{
			var request = new RestRequest("account/profile", Method.GET) { Timeout = TimeOut };

			request.AddHeader("authorization", "Bearer " + token);
			if (session != null)
			{
				request.AddObject(session);
			}

			var restResponse = await _restClient.ExecuteAsync(request);

			if (restResponse.IsSuccessful)
			{
				return restResponse.Content;
			}
			else
			{
				Console.WriteLine(restResponse.StatusCode);
				Console.WriteLine(restResponse.StatusDescription);
				Console.WriteLine(restResponse.ResponseStatus);
				Console.WriteLine(restResponse.ErrorException);
				return string.Empty;
			}
		}

		/// <summary>
		/// Public lookup with no token; alias is appended to "brokers/" as given.
		/// </summary>
		public async Task<string> GetAgentByAlias(TrackingSession session, string alias)
		{
			var request = new RestRequest("brokers/" + alias, Method.GET) { Timeout = TimeOut };

			if (session != null)
			{
				request.AddObject(session);
			}

			var restResponse = await _restClient.ExecuteAsync(request);

			if (restResponse.IsSuccessful)
			{
				return restResponse.Content;
			}
			else
			{
				Console.WriteLine(restResponse.StatusCode);
				Console.WriteLine(restResponse.StatusDescription);
				Console.WriteLine(restResponse.ResponseStatus);
				Console.WriteLine(restResponse.ErrorException);
				return string.Empty;
			}
		}

		/// <summary>
		/// Token is optional here, so anonymous and signed-in users can both load a listing; id is
		/// formatted into the path, e.g. 42 gives "listings/detail/42".
		/// </summary>
		public async Task<string> GetListingById(TrackingSession session, int id, string token)
		{
			var request = new RestRequest($"listings/detail/{id}", Method.GET) { Timeout = TimeOut };
			
			// Asks the server for medium-size photos in the listing payload; MapSearch sends the
			// same value.
			request.AddQueryParameter("photoSize", "Medium");

			if (!string.IsNullOrEmpty(token))
			{
				request.AddHeader("authorization", "Bearer " + token);
			}
			if (session != null)
			{
				request.AddHeader("user-agent", session.UserAgent);
				request.AddHeader("x-apisession", session.Id.ToString());
				request.AddObject(session);
			}

			var restResponse = await _restClient.ExecuteAsync(request);

			if (restResponse.IsSuccessful)
			{
				return restResponse.Content;
			}
			else
			{
				Console.WriteLine(restResponse.StatusCode);
				Console.WriteLine(restResponse.StatusDescription);
				Console.WriteLine(restResponse.ResponseStatus);
				Console.WriteLine(restResponse.ErrorException);
				return string.Empty;
			}
		}

		/// <summary>
		/// input goes into the query text as given, with all six result kinds (brokers, listings,
		/// offices, places, schools, teams) switched on.
		/// </summary>
		public async Task<string> GetSearchSuggestions(TrackingSession session, string input)
		{
			var request = new RestRequest("search/autocomplete/?input=" + input + "&brokers=true&listings=true&offices=true&places=true&schools=true&teams=true", Method.GET) { Timeout = TimeOut };

			if (session != null)
			{
				request.AddObject(session);
			}

			var restResponse = await _restClient.ExecuteAsync(request);

			if (restResponse.IsSuccessful)
			{
				return restResponse.Content;
			}
			else
			{
				Console.WriteLine(restResponse.StatusCode);
				Console.WriteLine(restResponse.StatusDescription);
				Console.WriteLine(restResponse.ResponseStatus);
				Console.WriteLine(restResponse.ErrorException);
				return string.Empty;
			}
		}

		/// <summary>
		/// Same endpoint as GetSearchSuggestions, but only brokers and teams are true, so results
		/// are limited to agents and teams.
		/// </summary>
		public async Task<string> GetSearchAgentSuggestions(TrackingSession session, string input)
		{
			var request = new RestRequest("search/autocomplete/?input=" + input + "&brokers=true&listings=false&offices=false&places=false&schools=false&teams=true", Method.GET) { Timeout = TimeOut };

			if (session != null)
			{
				request.AddObject(session);
			}

			var restResponse = await _restClient.ExecuteAsync(request);

			if (restResponse.IsSuccessful)
			{
				return restResponse.Content;
			}
			else
			{
				Console.WriteLine(restResponse.StatusCode);
				Console.WriteLine(restResponse.StatusDescription);
				Console.WriteLine(restResponse.ResponseStatus);
				Console.WriteLine(restResponse.ErrorException);
				return string.Empty;
			}
		}

		/// <summary>
		/// Sends no session and no token, so it can run before either exists; os is written by its
		/// enum name and the bool by its default text.
		/// </summary>
		public async Task<string> InitializationHandshake(MobileOS os, string appVersion, bool developerMode, string user)
		{
			// With developerMode false and no user the path ends "/handshake?developerMode=False";
			// a non-empty user adds "&user=" followed by the value as given.
			var builder = "mobile/OS/" + os + "/AppVersion/" + appVersion + $"/handshake?developerMode={developerMode}";

			if (!string.IsNullOrEmpty(user))
			{
				builder += $"&user=" + user;
			}

			var request = new RestRequest(builder, Method.GET) { Timeout = TimeOut };

			var restResponse = await _restClient.ExecuteAsync(request);

			if (restResponse.IsSuccessful)
			{
				return restResponse.Content;
			}
			else
			{
				Console.WriteLine(restResponse.StatusCode);
				Console.WriteLine(restResponse.StatusDescription);
				Console.WriteLine(restResponse.ResponseStatus);
				Console.WriteLine(restResponse.ErrorException);
				return string.Empty;
			}
		}
		
		/// <summary>
		/// Posts the criteria as JSON with medium photos requested; token and session are both
		/// optional. Unlike most methods, failure returns a readable message, so a non-empty result
		/// does not by itself mean success.
		/// </summary>
		public async Task<string> MapSearch(TrackingSession session, ListingSearchCriteria search, string token)
		{
			var request = new RestRequest("listing-search/search", Method.POST) { Timeout = TimeOut };
			request.AddQueryParameter("photoSize", "Medium");

			request.AddJsonBody(search);

			if (session != null)
			{
				request.AddObject(session);
			}

			if (!string.IsNullOrEmpty(token))
			{
				request.AddHeader("authorization", "Bearer " + token);
			}

			var restResponse = await _restClient.ExecuteAsync(request);

			if (restResponse.IsSuccessful)
			{
				return restResponse.Content;
			}
			else
			{
				Console.WriteLine(restResponse.StatusCode);
				Console.WriteLine(restResponse.StatusDescription);
				Console.WriteLine(restResponse.ResponseStatus);
				Console.WriteLine(restResponse.ErrorException);

				try
				{
					// The error body is read as an object whose Message is itself a JSON string,
					// which is parsed a second time to reach Description.
					var o = JsonConvert.DeserializeObject<SearchErrorMessenger>(restResponse.Content);

					return JsonConvert.DeserializeObject<ErrorMessage>(o.Message).Description;

				}
				catch (Exception)
				{
					// Any failure in that two-step parse lands here, including an empty body or a
					// Message that is not JSON, since a null result makes the Message access
					// throw.
					return "Could not perform a search, please check your connection and try again";
				}

			}
		}

		/// <summary>
		/// Sends the map centre and bounding box as query parameters and returns the body, or an
		/// empty string on failure.
		/// </summary>
		public async Task<string> OfficeSearch(TrackingSession session, MapParameters mapParameters)
		{
			var request = new RestRequest("offices", Method.GET) { Timeout = TimeOut };

			// The coordinates are formatted with the invariant culture, so 45.5 is sent as "45.5"
			// whatever the device locale.
			request.AddQueryParameter("lat", mapParameters.CenterLatitude.ToString(CultureInfo.InvariantCulture));
			request.AddQueryParameter("lng", mapParameters.CenterLongitude.ToString(CultureInfo.InvariantCulture));
			// The bounds use dotted names so the server can bind them to nested bounds fields, one
			// parameter per edge.
			request.AddQueryParameter("bounds.southLatitude", mapParameters.SouthLatitude.ToString(CultureInfo.InvariantCulture));
			request.AddQueryParameter("bounds.westLongitude", mapParameters.WestLongitude.ToString(CultureInfo.InvariantCulture));
			request.AddQueryParameter("bounds.northLatitude", mapParameters.NorthLatitude.ToString(CultureInfo.InvariantCulture));
			request.AddQueryParameter("bounds.eastLongitude", mapParameters.EastLongitude.ToString(CultureInfo.InvariantCulture));

			if (session != null)
			{
				request.AddObject(session);
			}

			var restResponse = await _restClient.ExecuteAsync(request);

			if (restResponse.IsSuccessful)
			{
				return restResponse.Content;
			}
			else
			{
				Console.WriteLine(restResponse.StatusCode);
				Console.WriteLine(restResponse.StatusDescription);
				Console.WriteLine(restResponse.ResponseStatus);
				Console.WriteLine(restResponse.ErrorException);
				return string.Empty;
			}
		}
		
		/// <summary>
		/// os and appVersion are interpolated into the path the same way InitializationHandshake
		/// builds its path.
		/// </summary>
		public async Task<string> GetStoreBranding(TrackingSession session, MobileOS os, string appVersion)
		{
			var request = new RestRequest($"mobile/OS/{os}/AppVersion/{appVersion}/AppBranding", Method.GET) { Timeout = TimeOut };

			if (session != null)
			{
				request.AddHeader("user-agent", session.UserAgent);
				request.AddHeader("x-apisession", session.Id.ToString());
				request.AddObject(session);
			}

			var restResponse = await _restClient.ExecuteAsync(request);

			if (restResponse.IsSuccessful)
			{
				return restResponse.Content;
			}

			// Failure here returns null rather than an empty string and writes nothing to the
			// console, so callers must test for null.
			return null;
		}

		/// <summary>
		/// Sends form parameters with grant_type "password", the OAuth 2.0 resource owner password
		/// grant; on success the raw token response body is returned for the caller to parse.
		/// </summary>
		public async Task<string> Login(TrackingSession session, string username, string password)
		{
			var request = new RestRequest("Token", Method.POST) { Timeout = TimeOut };

			request.AddParameter("username", username);
			request.AddParameter("password", password);
			request.AddParameter("grant_type", "password");
			if (session != null)
			{
				request.AddObject(session);
			}
			var restResponse = await _restClient.ExecuteAsync(request);
			if (restResponse.IsSuccessful)
			{
				return restResponse.Content;
			}
			else
			{
				Console.WriteLine(restResponse.StatusCode);
				Console.WriteLine(restResponse.StatusDescription);
				Console.WriteLine(restResponse.ResponseStatus);
				Console.WriteLine(restResponse.ErrorException);

				try
				{
					var o = JsonConvert.DeserializeObject<LoginErrorMessenger>(restResponse.Content);

					// Only the server error code "not_valid" is read as an unverified email; every
					// other code, including a missing one, maps to the wrong-credentials message.
					if (o.Error != "not_valid")
					{
						return "Incorrect email or password combination";
					}
					else
					{
						return "Please verify your email before logging in";
					}
				}
				catch (Exception)
				{
					// Reached when the body is not JSON or deserializes to null, since o.Error
					// then throws.
					return "Could not login, please check your connection and try again";
				}
			}
		}

		/// <summary>
		/// Creates an account from form parameters; success returns the body, and failure returns a
		/// validation message pulled from the server's modelState or a generic fallback.
		/// </summary>
		public async Task<string> SignUp(TrackingSession session, string username, string password)
		{
			var request = new RestRequest("account/", Method.POST) { Timeout = TimeOut };

			request.AddParameter("Email", username);
			request.AddParameter("Password", password);
			request.AddParameter("Token", "");
			if (session != null)
			{
				request.AddHeader("user-agent", session.UserAgent);
				request.AddHeader("x-apisession", session.Id.ToString());
				request.AddObject(session);
			}
			var restResponse = await _restClient.ExecuteAsync(request);
			if (restResponse.IsSuccessful)
			{
				return restResponse.Content;
			}
			else
			{
				Console.WriteLine(restResponse.StatusCode);
				Console.WriteLine(restResponse.StatusDescription);
				Console.WriteLine(restResponse.ResponseStatus);
				var error = "";
				try
				{
					var response = JObject.Parse(restResponse.Content);

					// Looks for errors under "0", then "request.Password", then "request.Email",
					// taking the first key that is present.
					JArray errors = (JArray)response["modelState"]["0"];
					if (errors == null)
					{
						errors = (JArray)response["modelState"]["request.Password"];
					}
					if (errors == null)
					{
						errors = (JArray)response["modelState"]["request.Email"];
					}

					// Each item overwrites error, so only the last message of the chosen array is
					// returned; an empty array returns "".
					foreach (var item in errors)
					{
						error = (string)item;
					}

					return error;
				}
				catch (Exception)
				{
					// Catches a body that is not JSON, a missing modelState, an entry that is not
					// an array, or all three keys being absent, where the foreach over null
					// throws.
					return "Could not create an account, Please try again!";
				}
			}
		}

		/// <summary>
		/// Returns a fixed "Ok" on success regardless of body, and on failure the HTTP status
		/// description instead of an empty string.
		/// </summary>
		public async Task<string> SendResetPasswordLink(TrackingSession session, string username)
		{
			var request = new RestRequest("account/reset-password", Method.POST) { Timeout = TimeOut };

			// The username is serialized as the JSON body, so it is sent as a quoted JSON string
			// rather than an object.
			request.AddJsonBody(username);
			request.AddParameter("Token", "");
			if (session != null)
			{
				request.AddHeader("user-agent", session.UserAgent);
				request.AddHeader("x-apisession", session.Id.ToString());
				request.AddObject(session);
			}
			var restResponse = await _restClient.ExecuteAsync(request);
			if (restResponse.IsSuccessful)
			{
				return "Ok";
			}
			else
			{
				Console.WriteLine(restResponse.StatusCode);
				Console.WriteLine(restResponse.StatusDescription);
				Console.WriteLine(restResponse.ResponseStatus);
				return restResponse.StatusDescription;
			}
		}

		/// <summary>
		/// Replaces the profile via PUT with a required bearer token; session information goes only
		/// in headers.
		/// </summary>
		public async Task<string> PutAccount(TrackingSession session, string token, ConsumerProfile profile)
		{
			var request = new RestRequest("account/profile", Method.PUT) { Timeout = TimeOut };

			request.AddHeader("authorization", "Bearer " + token);

			// The profile is serialized with Newtonsoft first and the resulting string is what is
			// handed to AddJsonBody.
			string json = JsonConvert.SerializeObject(profile);

			request.RequestFormat = DataFormat.Json;
			request.AddJsonBody(json);

			if (session != null)
			{
				request.AddHeader("user-agent", session.UserAgent);
				request.AddHeader("x-apisession", session.Id.ToString());
			}

			var restResponse = await _restClient.ExecuteAsync(request);

			if (restResponse.IsSuccessful)
			{
				return restResponse.Content;
			}
			else
			{
				Console.WriteLine(restResponse.StatusCode);
				Console.WriteLine(restResponse.StatusDescription);
				Console.WriteLine(restResponse.ResponseStatus);
				Console.WriteLine(restResponse.ErrorException);
				return string.Empty;
			}
		}
		
		/// <summary>
		/// Registers this installation under its App Center install id; no request is sent when
		/// that id cannot be obtained.
		/// </summary>
		public async Task<string> RegisterAppInstallationAsync(string userName, MobileOS os)
		{
			Guid? installId;

			installId = null;

			try
			{
				// A failure to read the install id is logged and swallowed, leaving installId null
				// so the check below returns early.
				installId = await AppCenter.GetInstallIdAsync();
			}
			catch (Exception x)
			{
				Console.WriteLine($"Error getting AppCenter Install Id due to {x}");
			}

			if (!installId.HasValue)
			{
				return string.Empty;
			}

			// The Guid is written in its default hyphenated form inside the path, and userName is
			// added separately as a query-string parameter.
			var request = new RestRequest("mobile/OS/" + os + "/InstallId/" + installId.ToString(), Method.POST) { Timeout = TimeOut };

			request.AddParameter("userName", userName, ParameterType.QueryString);

			var restResponse = await _restClient.ExecuteAsync(request);

			if (restResponse.IsSuccessful)
			{
				return restResponse.Content;
			}
			else
			{
				Console.WriteLine(restResponse.StatusCode);
				Console.WriteLine(restResponse.StatusDescription);
				Console.WriteLine(restResponse.ResponseStatus);
				Console.WriteLine(restResponse.ErrorException);
				return string.Empty;
			}
		}

		/// <summary>
		/// Deletes by listing id in the path, e.g. 42 gives "favorites/42"; token required, session
		/// sent as headers only.
		/// </summary>
		public async Task<string> RemoveFavorite(TrackingSession session, string token, int listingId)
		{
			var request = new RestRequest($"favorites/{listingId}", Method.DELETE) { Timeout = TimeOut };

			request.AddHeader("authorization", "Bearer " + token);
			if (session != null)
			{
				request.AddHeader("user-agent", session.UserAgent);
				request.AddHeader("x-apisession", session.Id.ToString());
			}
			var restResponse = await _restClient.ExecuteAsync(request);

			if (restResponse.IsSuccessful)
			{
				return restResponse.Content;
			}
			else
			{
				Console.WriteLine(restResponse.StatusCode);
				Console.WriteLine(restResponse.StatusDescription);
				Console.WriteLine(restResponse.ResponseStatus);
				Console.WriteLine(restResponse.ErrorException);
				return string.Empty;
			}
		}

		/// <summary>
		/// Deletes the saved search whose id is in the path; same header rules and empty-string
		/// failure as RemoveFavorite.
		/// </summary>
		public async Task<string> RemoveSavedSearch(TrackingSession session, string token, int savedSearchId)
		{
			var request = new RestRequest($"searches/{savedSearchId}", Method.DELETE) { Timeout = TimeOut };

			request.AddHeader("authorization", "Bearer " + token);
			if (session != null)
			{
				request.AddHeader("user-agent", session.UserAgent);
				request.AddHeader("x-apisession", session.Id.ToString());
			}
			var restResponse = await _restClient.ExecuteAsync(request);

			if (restResponse.IsSuccessful)
			{
				return restResponse.Content;
			}
			else
			{
				Console.WriteLine(restResponse.StatusCode);
				Console.WriteLine(restResponse.StatusDescription);
				Console.WriteLine(restResponse.ResponseStatus);
				Console.WriteLine(restResponse.ErrorException);
				return string.Empty;
			}
		}

		/// <summary>
		/// Fetches one saved search by id; same path and header rules as RemoveSavedSearch, but
		/// using GET.
		/// </summary>
		public async Task<string> GetSavedSearchById(TrackingSession session, string token, int savedSearchId)
		{
			var request = new RestRequest($"searches/{savedSearchId}", Method.GET) { Timeout = TimeOut };

			request.AddHeader("authorization", "Bearer " + token);
			if (session != null)
			{
				request.AddHeader("user-agent", session.UserAgent);
				request.AddHeader("x-apisession", session.Id.ToString());
			}
			var restResponse = await _restClient.ExecuteAsync(request);

			if (restResponse.IsSuccessful)
			{
				return restResponse.Content;
			}
			else
			{
				Console.WriteLine(restResponse.StatusCode);
				Console.WriteLine(restResponse.StatusDescription);
				Console.WriteLine(restResponse.ResponseStatus);
				Console.WriteLine(restResponse.ErrorException);
				return string.Empty;
			}
		}

		/// <summary>
		/// The place id is appended to "geography/" as given, with no token.
		/// </summary>
		public async Task<string> GetPlaceGeography(TrackingSession session, string googlePlaceId)
		{
			var request = new RestRequest("geography/" + googlePlaceId, Method.GET) { Timeout = TimeOut };

			if (session != null)
			{
				request.AddHeader("user-agent", session.UserAgent);
				request.AddHeader("x-apisession", session.Id.ToString());
			}

			var restResponse = await _restClient.ExecuteAsync(request);

			if (restResponse.IsSuccessful)
			{
				return restResponse.Content;
			}
			else
			{
				Console.WriteLine(restResponse.StatusCode);
				Console.WriteLine(restResponse.StatusDescription);
				Console.WriteLine(restResponse.ResponseStatus);
				Console.WriteLine(restResponse.ErrorException);
				return string.Empty;
			}
		}

		/// <summary>
		/// Public school lookup; the id is formatted into the path and the session is sent as
		/// headers only.
		/// </summary>
		public async Task<string> GetSchoolData(TrackingSession session, int schoolId)
		{
			var request = new RestRequest($"geography/schools/{schoolId}", Method.GET) { Timeout = TimeOut };

			if (session != null)
			{
				request.AddHeader("user-agent", session.UserAgent);
				request.AddHeader("x-apisession", session.Id.ToString());
			}

			var restResponse = await _restClient.ExecuteAsync(request);

			if (restResponse.IsSuccessful)
			{
				return restResponse.Content;
			}
			else
			{
				Console.WriteLine(restResponse.StatusCode);
				Console.WriteLine(restResponse.StatusDescription);
				Console.WriteLine(restResponse.ResponseStatus);
				Console.WriteLine(restResponse.ErrorException);
				return string.Empty;
			}
		}

		/// <summary>
		/// Public community lookup by numeric id with the same header-only session handling.
		/// </summary>
		public async Task<string> GetCommunity(TrackingSession session, int id)
		{
			var request = new RestRequest($"community/{id}", Method.GET) { Timeout = TimeOut };

			if (session != null)
			{
				request.AddHeader("user-agent", session.UserAgent);
				request.AddHeader("x-apisession", session.Id.ToString());
			}

			var restResponse = await _restClient.ExecuteAsync(request);

			if (restResponse.IsSuccessful)
			{
				return restResponse.Content;
			}
			else
			{
				Console.WriteLine(restResponse.StatusCode);
				Console.WriteLine(restResponse.StatusDescription);
				Console.WriteLine(restResponse.ResponseStatus);
				Console.WriteLine(restResponse.ErrorException);
				return string.Empty;
			}
		}
		
		/// <summary>
		/// The body is the caller's JSON string as given; the bearer token is optional, so
		/// registration also works before sign-in.
		/// </summary>
		public async Task<string> SendNotificationToken(TrackingSession session, string _deviceToken, string jsonData, string userToken)
		{
			var request = new RestRequest("mobile/notification-registration", Method.PUT) { Timeout = TimeOut };

			if (!string.IsNullOrEmpty(userToken))
			{
				request.AddHeader("authorization", "Bearer " + userToken);
			}

			if (session != null)
			{
				request.AddHeader("user-agent", session.UserAgent);
				request.AddHeader("x-apisession", session.Id.ToString());
			}

			request.AddJsonBody(jsonData);

			var restResponse = await _restClient.ExecuteAsync(request);

			if (restResponse.IsSuccessful)
			{
				return restResponse.Content;
			}
			else
			{
				Console.WriteLine(restResponse.StatusCode);
				Console.WriteLine(restResponse.StatusDescription);
				Console.WriteLine(restResponse.ResponseStatus);
				Console.WriteLine(restResponse.ErrorException);
				return string.Empty;
			}
		}

		/// <summary>
		/// Fetches notifications newer than lastSyncDate; the token is optional and the session
		/// goes in headers.
		/// </summary>
		public async Task<string> GetNotifications(TrackingSession session,string userToken, DateTime lastSyncDate)
		{
			var request = new RestRequest("mobilenotifications/get-notifications", Method.GET) { Timeout = TimeOut };

			if (!string.IsNullOrEmpty(userToken))
			{
				request.AddHeader("authorization", "Bearer " + userToken);
			}

			if (session != null)
			{
				request.AddHeader("user-agent", session.UserAgent);
				request.AddHeader("x-apisession", session.Id.ToString());
			}

			// For a GET, AddParameter sends lastSyncDate as a query parameter, formatted in the
			// invariant culture whatever the device locale.
			request.AddParameter("lastSyncDate", lastSyncDate.ToString(CultureInfo.InvariantCulture));

			var restResponse = await _restClient.ExecuteAsync(request);

			if (restResponse.IsSuccessful)
			{
				return restResponse.Content;
			}
			else
			{
				Console.WriteLine(restResponse.StatusCode);
				Console.WriteLine(restResponse.StatusDescription);
				Console.WriteLine(restResponse.ResponseStatus);
				Console.WriteLine(restResponse.ErrorException);
				return string.Empty;
			}
		}
		/// <summary>
		/// Same request as the overload above but with no lastSyncDate parameter, leaving the range
		/// to the server.
		/// </summary>
		public async Task<string> GetNotifications(TrackingSession session, string userToken)
		{
			var request = new RestRequest("mobilenotifications/get-notifications", Method.GET) { Timeout = TimeOut };

			if (!string.IsNullOrEmpty(userToken))
			{
				request.AddHeader("authorization", "Bearer " + userToken);
			}

			if (session != null)
			{
				request.AddHeader("user-agent", session.UserAgent);
				request.AddHeader("x-apisession", session.Id.ToString());
			}

			var restResponse = await _restClient.ExecuteAsync(request);

			if (restResponse.IsSuccessful)
			{
				return restResponse.Content;
			}
			else
			{
				Console.WriteLine(restResponse.StatusCode);
				Console.WriteLine(restResponse.StatusDescription);
				Console.WriteLine(restResponse.ResponseStatus);
				Console.WriteLine(restResponse.ErrorException);
				return string.Empty;
			}
		}

		/// <summary>
		/// Posts the push request as JSON; failure returns the literal "false" rather than an empty
		/// string.
		/// </summary>
		public async Task<string> SendPushNotificationRequest(TrackingSession session, string userToken,PushNotificationRequest request)
		{
			var restRequest = new RestRequest("mobile/send-push-notification-request", Method.POST) { Timeout = TimeOut };

			if (!string.IsNullOrEmpty(userToken))
			{
				restRequest.AddHeader("authorization", "Bearer " + userToken);
			}

			if (session != null)
			{
				restRequest.AddHeader("user-agent", session.UserAgent);
				restRequest.AddHeader("x-apisession", session.Id.ToString());
			}

			restRequest.AddJsonBody(request);

			var restResponse = await _restClient.ExecuteAsync(restRequest);

			if (restResponse.IsSuccessful)
			{
				return restResponse.Content;
			}
			else
			{
				Console.WriteLine(restResponse.StatusCode);
				Console.WriteLine(restResponse.StatusDescription);
				Console.WriteLine(restResponse.ResponseStatus);
				Console.WriteLine(restResponse.ErrorException);
				return "false";
			}
		}

		/// <summary>
		/// Anonymous contact message: no token, session as headers, and "false" on failure.
		/// </summary>
		public async Task<string> SendContactRequest(TrackingSession session, ContactRequest request)
		{
			var restRequest = new RestRequest("message/information-request", Method.POST) { Timeout = TimeOut };

			if (session != null)
			{
				restRequest.AddHeader("user-agent", session.UserAgent);
				restRequest.AddHeader("x-apisession", session.Id.ToString());
			}

			restRequest.AddJsonBody(request);

			var restResponse = await _restClient.ExecuteAsync(restRequest);

			if (restResponse.IsSuccessful)
			{
				return restResponse.Content;
			}
			else
			{
				Console.WriteLine(restResponse.StatusCode);
				Console.WriteLine(restResponse.StatusDescription);
				Console.WriteLine(restResponse.ResponseStatus);
				Console.WriteLine(restResponse.ErrorException);
				return "false";
			}
		}

		/// <summary>
		/// Same flow as SendContactRequest, posting a listing-specific contact request to its own
		/// endpoint.
		/// </summary>
		public async Task<string> SendListingContactRequest(TrackingSession session, ListingContactRequest request)
		{
			var restRequest = new RestRequest("message/listing-information-request", Method.POST) { Timeout = TimeOut };

			if (session != null)
			{
				restRequest.AddHeader("user-agent", session.UserAgent);
				restRequest.AddHeader("x-apisession", session.Id.ToString());
			}

			restRequest.AddJsonBody(request);

			var restResponse = await _restClient.ExecuteAsync(restRequest);

			if (restResponse.IsSuccessful)
			{
				return restResponse.Content;
			}
			else
			{
				Console.WriteLine(restResponse.StatusCode);
				Console.WriteLine(restResponse.StatusDescription);
				Console.WriteLine(restResponse.ResponseStatus);
				Console.WriteLine(restResponse.ErrorException);
				return "false";
			}
		}

		public async Task<string> ValidateEmail(TrackingSession session, string email)
		{
			// The double slash is kept in the path as written. email is escaped, so a '+' in an
			// address reaches the server as a '+'.
			var request = new RestRequest("validation//email?value=" + Uri.EscapeDataString(email ?? ""), Method.GET) { Timeout = TimeOut };

			if (session != null)
			{
				request.AddHeader("user-agent", session.UserAgent);
				request.AddHeader("x-apisession", session.Id.ToString());
			}
			var restResponse = await _restClient.ExecuteAsync(request);

			// The body is returned unparsed, so what marks an address as valid is decided by the
			// caller reading it.
			if (restResponse.IsSuccessful)
			{
				return restResponse.Content;
			}
			else
			{
				Console.WriteLine(restResponse.StatusCode);
				Console.WriteLine(restResponse.StatusDescription);
				Console.WriteLine(restResponse.ResponseStatus);
				Console.WriteLine(restResponse.ErrorException);
				return string.Empty;
			}
		}

		/// <summary>
		/// Shape of the JSON nested inside SearchErrorMessenger.Message; only Description is read
		/// by MapSearch.
		/// </summary>
		private class ErrorMessage
		{
			public string Description
			{ get; set; }

			public string Status
			{ get; set; }

			public int Count
			{ get; set; }
		}

		/// <summary>
		/// Login error body; Login reads only Error, comparing it to "not_valid".
		/// </summary>
		private class LoginErrorMessenger
		{
			public string Error
			{ get; set; }

			public string ErrorDescription
			{ get; set; }
		}

		/// <summary>
		/// Outer MapSearch error body, whose Message holds another JSON document that is parsed as
		/// ErrorMessage.
		/// </summary>
		private class SearchErrorMessenger
		{
			public string Message
			{ get; set; }
		}
	}
}
