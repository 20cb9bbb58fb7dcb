/*
 * One archived history entry for a queue item: HTTP status, error text and creation time.
 */
using System;

namespace Torbero.Domain.Models.PBIApi
{
    public class ApiQueueItemArchiveHistory
    {
        public int Id { get; set; }
        public int HttpStatus { get; set; }
        public int ApiQueueId { get; set; }
        public DateTime CreatedDate { get; set; }
        public string ErrorDescription { get; set; }
    }
}
