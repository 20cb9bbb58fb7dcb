/*
 * Link target with a logout URL and form values; ToString lists all three and joins the form
 * values with ToCommaSeparatedValues.
 */
using System.Collections.Generic;
using System.Text;
using Torbero.Utility;

namespace Torbero.Domain.Models.ThirdParty;

public class LinkInfo
{
  public System.Uri Url { get; set; }

  public System.Uri LogOutUrl { get; set; }

  /// <summary>
  /// Defaults to an empty array, so ToString has a non-null sequence unless null is assigned.
  /// </summary>
  public IEnumerable<FormValue> FormValues { get; set; } = new FormValue[0];

  public override string ToString()
  {
    StringBuilder str = new StringBuilder();
    str.AppendLine(base.ToString());
    str.AppendLine(nameof(Url) + ": " + this.Url);
    str.AppendLine(nameof(LogOutUrl) + ": " + this.LogOutUrl);
    str.AppendLine("FormValues: " + this
      .FormValues.ToCommaSeparatedValues());
    return str.ToString();
  }
}
