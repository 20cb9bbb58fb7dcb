namespace Torbero.Domain.Models.Roster
{
    public class Link
    {
        public int Id { get; set; }

        /// <summary>
        /// Url is kept as a raw string; nothing here checks its format.
        /// </summary>
        public string Url { get; set; }

        public string Title { get; set; }

        /// <summary>
        /// Flag if appropriate for display in a public setting.
        /// Some contacts use an link that shouldn't be published
        /// </summary>
        public bool PublicDisplay { get; set; }
    }
}
