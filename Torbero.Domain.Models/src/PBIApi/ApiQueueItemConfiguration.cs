/*
 * Holds the maximum number of days items stay in the archive, under an id.
 */
namespace Torbero.Domain.Models.PBIApi
{
    public class ApiQueueItemConfiguration
    {
        public int Id { get; set; }
        public int MaxDaysInArchive { get; set; }
    }
}
