/*
 * Response models for a delegate user, whose initials are derived from the full name, and for a
 * list of resource types whose total is the array length.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Torbero.Domain.Models.Meta;

namespace Torbero.Domain.Models.Web.MyDeskApi
{
    public class DelegateUser
    {
        public int Id { get; set; }
        public string FullName { get; set; }
        public string ImageUrl { get; set; }
        public string Initials
        {
            get
            {
                if (string.IsNullOrWhiteSpace(FullName))
                {
                    return string.Empty;
                }

                string[] words = FullName.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                // Takes the first character of each space-separated word and keeps its case; for
                // example, "Ana Maria Ruiz" gives "AMR".
                return string.Join("", words.Select(n => n.Substring(0, 1)));
            }
        }
        public IEnumerable<ResourceTypeResponse> ResourceTypes { get; set; }
    }

    public class ResourceTypeResponse : StringListItem
    {
    }

    public class ResourceTypesResponse
    {
        public ResourceTypeResponse[] Data { get; set; }
        /// <summary>
        /// Computed from Data, so Data must be set before Total is read.
        /// </summary>
        public long Total => Data.Length;
    }
}
