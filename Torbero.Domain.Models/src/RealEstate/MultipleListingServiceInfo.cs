using Torbero.Domain.Models.RealEstate.Media;
using System;

namespace Torbero.Domain.Models.RealEstate
{
    /// <summary>
    /// Details about a specific multiple listing service
    /// </summary>
    public class MultipleListingServiceInfo
    {
        /// <summary>
        /// Gets or sets the identifier.
        /// </summary>
        /// <value>The identifier.</value>
        public int Id { get; set; }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>The name.</value>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the photo folder.
        /// </summary>
        /// <value>The photo folder.</value>
        public string PhotoFolder { get; set; }

        /// <summary>
        /// Gets or sets the disclaimer.
        /// </summary>
        /// <value>The disclaimer.</value>
        public string Disclaimer { get; set; }

        /// <summary>
        /// Gets or sets the title.
        /// </summary>
        /// <value>The title.</value>
        public string Title { get; set; }

        /// <summary>
        /// Gets or sets the icon. Media link with the imageSrcPath and owner tag.
        /// </summary>
        /// <value>The icon.</value>
        public MediaLink Icon { get; set; } = default(MediaLink);

        /// <summary>
        /// Gets or sets the last updated.
        /// </summary>
        /// <value>The last updated.</value>
        public DateTime? LastUpdated { get; set; } = default(DateTime?);

        /// <summary>
        /// Gets or sets the update schedule.
        /// </summary>
        /// <value>The update schedule.</value>
        public int? UpdateSchedule { get; set; } = default(int?);
    }
}
