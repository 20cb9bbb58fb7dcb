using System;
using SQLite;

namespace TORBERO.Mobile.Shared.Models {

    /// <summary>
    /// Push notification kept in the local SQLite store; ID is the server's id for synced rows and
    /// is assigned by SQLite when a local row (ID 0) is inserted.
    /// </summary>
    public class Notification
    {
        public enum ItemType
        {
            None = 0,
            Listing,
            SavedSearch,
            Saved_Search = SavedSearch,
            Generic = None,
        }

        [PrimaryKey, AutoIncrement]
        public int ID { get; set; }

        /// <summary>
        /// TargetType tells whether this id names a listing or a saved search.
        /// </summary>
        public int TargetId { get; set; }

        public int? PropertyTrackerID { get; set; }

        public string Title { get; set; }

        public string Body { get; set; }

        public string ThumbnailUrl { get; set; }

        public string SubTargetIds { get; set; }

        public ItemType TargetType { get; set; }

        public DateTime DateReceived { get; set; }
        
        public override string ToString() => Title;
    }
}
