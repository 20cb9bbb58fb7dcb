/*
 * Sign-up JSON result; JsonProperty lets Json.NET set these internal members.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace TORBERO.Mobile.Shared.Models {
	class SignUpResponse
	{
		[JsonProperty]
		internal bool Succeeded { get; set; }
		[JsonProperty]
		internal List<string> Error = new List<string> { };
	}
}
