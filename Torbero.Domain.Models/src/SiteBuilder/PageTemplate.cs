/*
 * Describes a page template: its view, HTML and the content types allowed in each slot, held as a
 * list of lists. ContentTypes holds enum values for code. ContentTypeStrings is the JSON form,
 * converting between the two on every get and set.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Newtonsoft.Json;
using Torbero.Utility;

namespace Torbero.Domain.Models.SiteBuilder
{
    public class PageTemplate
    {
        public PageTemplate()
        {
            ContentTypes = new List<IList<ContentType>>();
        }

        public Guid Id { get; set; }
        public int Version { get; set; }
        public string Description { get; set; }
        public string View { get; set; }
        public string Html{ get; set; }
        /// <summary>
        /// Hidden from JSON, since ContentTypeStrings carries the same data as names under the
        /// "ContentTypes" key.
        /// </summary>
        [JsonIgnore]
        public IList<IList<ContentType>> ContentTypes { get; set; }
        /// <summary>
        /// Replace makes the deserializer build a new list and pass it to the setter, rather than
        /// fill the list the getter returns, which is a throwaway copy.
        /// </summary>
        [JsonProperty(PropertyName ="ContentTypes", ObjectCreationHandling = ObjectCreationHandling.Replace)]
        public IList<IList<string>> ContentTypeStrings
        {
            get
            {
                var result = new List<IList<string>>();
                // Gives null rather than an empty list when ContentTypes is null, so such a value
                // serializes as null.
                if (ContentTypes == null)
                    return null;
                foreach (var sublist in ContentTypes)
                {
                    var convertedList = new List<string>();
                    foreach(var item in sublist)
                    {
                        // Nesting is kept: two inner lists holding two values and one value become
                        // two string lists of two names and one name.
                        convertedList.Add(item.ToString());
                    }
                    result.Add(convertedList);
                }
                return result;
            }
            set
            {
                // Clearing first makes a set replace the current values rather than append to
                // them. This needs ContentTypes to be non-null, as the constructor leaves it.
                ContentTypes.Clear();
                foreach(var sublist in value)
                {
                    var convertedList = new List<ContentType>();
                    foreach(var item in sublist)
                    {
                        // Names that don't parse are dropped silently, so an inner list can come
                        // back shorter or empty. For example, one unknown name in a two-name list
                        // leaves one value. Numeric strings also parse, even to undefined values.
                        if(Enum.TryParse(item, out ContentType converted))
                        {
                            convertedList.Add(converted);
                        }
                    }
                    ContentTypes.Add(convertedList);
                }
            }            
        }

        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.AppendLine(base.ToString());
            sb.AppendLine($"{nameof(Id)} {this.Id}");
            sb.AppendLine($"{nameof(Version)} {this.Version}");
            sb.AppendLine("Description " + this.Description);
            sb.AppendLine("View " + this.View);
            sb.AppendLine("Html " + this.Html);
            sb.AppendLine("ContentTypes " +  this.ContentTypes.ToCommaSeparatedValues());
            return sb.ToString();
        }
    }
}
