/*
 * Posts a geometry as JSON to two endpoints of a fixed polygon service using RestSharp and returns
 * the raw response body. When a session is given, each request carries its user agent and id as
 * headers. A non-successful response is logged to the console and returned as an empty string,
 * which ApiHandler then deserializes to null.
 */
using TORBERO.Mobile.Shared.Models;
using Torbero.Domain.Models.Api;
using RestSharp;
using System;
using System.Threading.Tasks;

namespace TORBERO.Mobile.Shared.Handlers
{
    internal class AwsServiceClient
    {
        private readonly RestClient _restClient;

        private const int TimeOut = 15000; //wait up to 15 seconds
        internal AwsServiceClient()
        {
            const string baseUrl = "https://polygonapi.example/";
            _restClient = new RestClient(baseUrl);
        }

        public async Task<string> OptimizeGooglePolygon(TrackingSession session, CompatGeometry geometry)
        {
            // RestSharp's Timeout is in milliseconds, so each request waits at most 15000 ms.
            var request = new RestRequest("/optimize_google_polygon", Method.POST) { Timeout = TimeOut };
            request.AddJsonBody(geometry);

            // With a null session the request is still sent, just without the user-agent and
            // session headers.
            if (session != null)
            {
                request.AddHeader("user-agent", session.UserAgent);
                request.AddHeader("x-apisession", session.Id.ToString());
            }

            var response = await _restClient.ExecuteAsync(request);
            // IsSuccessful requires both a completed transport and a success status code;
            // otherwise the status fields are logged.
            if (response.IsSuccessful)
            {
                return response.Content;
            }

            Console.WriteLine(response.StatusCode);
            Console.WriteLine(response.StatusDescription);
            Console.WriteLine(response.ResponseStatus);
            Console.WriteLine(response.ErrorException);
            return string.Empty;
        }

        public async Task<string> IsPolygonValid(TrackingSession session, CompatGeometry geometry)
        {
            var request = new RestRequest("/is_google_polygon_valid", Method.POST) { Timeout = TimeOut };
            request.AddJsonBody(geometry);
            if (session != null)
            {
                request.AddHeader("user-agent", session.UserAgent);
                request.AddHeader("x-apisession", session.Id.ToString());
            }

            var response = await _restClient.ExecuteAsync(request);
            if (response.IsSuccessful)
            {
                return response.Content;
            }

            Console.WriteLine(response.StatusCode);
            Console.WriteLine(response.StatusDescription);
            Console.WriteLine(response.ResponseStatus);
            Console.WriteLine(response.ErrorException);
            return string.Empty;
        }
    }
}
