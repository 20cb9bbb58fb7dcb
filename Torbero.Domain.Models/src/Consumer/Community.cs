/*
 * Holds a community with an int id, a name, a linked saved-search id, a video link and its polygon
 * as strings.
 */
namespace Torbero.Domain.Models.Consumer
{
    using System;
    using System.Collections.Generic;

    public class Community : Identifiable<int>
    {
        public string Name { get; set; }

        public int SavedSearchId { get; set; }

        public Uri VimeoUrl { get; set; }

        public IEnumerable<string> Polygon { get; set; }
    }
}
