/*
 * A queued outgoing API call: target URL, HTTP method, payload, custom header, creation time,
 * retry limit and priority.
 */
using System;
using Newtonsoft.Json;

namespace Torbero.Domain.Models.PBIApi;

public class ApiQueueItem
{
  public int Id { get; set; }

  public string ApiUrl { get; set; }

  /// <summary>
  /// Newtonsoft maps this property to the JSON key request_payload, while the other properties keep
  /// their own names.
  /// </summary>
  [JsonProperty(PropertyName = "request_payload")]
  public string RequestPayload { get; set; }

  public string HttpMethod { get; set; }

  public DateTime CreatedDate { get; set; }

  public string CustomHeader { get; set; }

  public int MaxRetryCount { get; set; }

  public int Priority { get; set; }
}
