/*
 * A pair of Name and Value strings; ToString prints the runtime type name, then Name and Value on
 * separate lines.
 */
using System.Text;

namespace Torbero.Domain.Models.ThirdParty;

public class FormValue
{
  public string Name { get; set; }

  public string Value { get; set; }

  public override string ToString()
  {
    StringBuilder str = new StringBuilder();
    str.AppendLine(base.ToString());
    str.AppendLine(nameof(Name) + ": " + this.Name);
    str.AppendLine(nameof(Value) + ": " + this.Value);
    return str.ToString();
  }
}
