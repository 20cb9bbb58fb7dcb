/*
 * Client-side form of an ApiSessionAction, with every scalar optional and the data held as
 * key/value arrays that start empty.
 */
using System.Diagnostics.CodeAnalysis;

namespace Torbero.Domain.Models.Api
{
    [ExcludeFromCodeCoverage]
    public class TrackingAction
    {
        public Guid? Id { get; set; }

        public DateTime? DateTime { get; set; }

        public string? Scope { get; set; }

        public int? TargetId { get; set; }

        public Guid? TargetGuid { get; set; }

        public TrackingKeyValue[] Data { get; set; } = new TrackingKeyValue[0];

        public TrackingKeyValue[] OldData { get; set; } = new TrackingKeyValue[0];
    }
}
