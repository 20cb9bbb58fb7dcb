/*
 * An archived queued API call: URL, HTTP method, request payload, custom header and retry limit,
 * with the id and creation time of its queue item kept beside its own.
 */
using System;

namespace Torbero.Domain.Models.PBIApi
{
    public class ApiQueueItemArchive
    {
        public int Id { get; set; }
        public string ApiUrl { get; set; }
        public string RequestPayload { get; set; }
        public string HttpMethod { get; set; }
        public DateTime CreatedDate { get; set; }
        public string CustomHeader { get; set; }
        public int MaxRetryCount { get; set; }
        public int ApiQueueId { get; set; }
        public DateTime ApiQueueCreatedDate { get; set; }
    }
}
