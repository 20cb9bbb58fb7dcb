namespace Torbero.Domain.Models.Search
{
    /// <summary>
    ///     Holds records to skip and take for sql paging
    /// </summary>
    public class PagingControl
    {
        /// <summary>
        /// The values are stored as given, with no range checks.
        /// </summary>
        public PagingControl(int skip, int take)
        {
            Skip = skip;
            Take = take;
        }

        public int Skip { get; set; }

        public int Take { get; set; }
    }
}
