/*
 * Records one action inside an API session: the service and method that ran, the acting user, the
 * target, and two string-keyed dictionaries of new and old values. The domain extensions create it
 * from an ApiContext, stamp the calling method on it, and convert it to and from TrackingAction.
 */
using Torbero.Domain.Models.Contracts;
using System.Text;

namespace Torbero.Domain.Models.Api
{
    public class ApiSessionAction : IIdentifiable<Guid>
    {
        /// <summary>
        /// One concrete type for both value maps; it uses the default case-sensitive key comparer,
        /// so "Name" and "name" are distinct keys.
        /// </summary>
        public class DataDictionary : Dictionary<string, object>
        {
            public DataDictionary() { }
            public DataDictionary(int capacity) : base(capacity) { }
        }

        private DataDictionary _data = new DataDictionary(0);
        private DataDictionary _oldData = new DataDictionary(0);

        public Guid ApiSessionId { get; set; } = Guid.Empty;
        public DateTime DateTime { get; set; } = DateTime.UtcNow;
        public string Service { get; set; } = string.Empty;
        public string Method { get; set; } = string.Empty;

        public int? UserId { get; set; }
        public string Scope { get; set; } = string.Empty;

        public int? TargetId { get; set; }
        public Guid? TargetGuid { get; set; }
        public string TargetType { get; set; } = string.Empty;

        public DataDictionary Data
        {
            // A field set to null is replaced by an empty dictionary on the next read, so Data,
            // and OldData below, never return null.
            get => _data ?? (_data = new DataDictionary(0));
            set => _data = value;
        }

        public DataDictionary OldData
        {
            get => _oldData ?? (_oldData = new DataDictionary(0));
            set => _oldData = value;
        }

        public Guid Id { get; set; } = Guid.Empty;

        public override string ToString()
        {
            var value = new StringBuilder();
            value.AppendLine(base.ToString());
            value.AppendLine($"{nameof(Id)}: {Id}");
            value.AppendLine($"{nameof(ApiSessionId)}: {ApiSessionId}");
            value.AppendLine($"{nameof(UserId)}: {UserId}");
            return value.ToString();
        }
    }
}
