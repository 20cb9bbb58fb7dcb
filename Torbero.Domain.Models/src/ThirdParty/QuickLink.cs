/*
 * A named, typed link with an image URL and link details; ToString embeds LinkInfo's own
 * multi-line text inline.
 */
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Torbero.Domain.Models.ThirdParty;

public class QuickLink
{
  /// <summary>
  /// Type is serialized as its enum member name, not as a number.
  /// </summary>
  [JsonConverter(typeof(StringEnumConverter))]
  public QuickLinkType Type { get; set; }

  public string Name { get; set; }

  public string ImageUrl { get; set; }

  public LinkInfo LinkInfo { get; set; }

  public override string ToString()
  {
    StringBuilder str = new StringBuilder();
    str.AppendLine(base.ToString());
    str.AppendLine(nameof(Name) + ": " + this.Name);
    str.AppendLine(nameof(Type) + ": " + this.Type);
    str.AppendLine(nameof(ImageUrl) + ": " + this.ImageUrl);
    // A null LinkInfo appends as empty text.
    str.AppendLine(nameof(LinkInfo) + ": " + this.LinkInfo);
    return str.ToString();
  }
}
