/*
 * One history entry for a queue item: HTTP status, error text and creation time, shaped like the
 * archived history.
 */
using System;

namespace Torbero.Domain.Models.PBIApi
{
    public class ApiQueueItemHistory
    {
        public int Id { get; set; }
        public int HttpStatus { get; set; }
        public int ApiQueueId { get; set; }
        public DateTime CreatedDate { get; set; }
        public string ErrorDescription { get; set; }
    }
}
