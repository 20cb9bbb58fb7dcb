/*
 * Pairs an integration type with a string value.
 */
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Torbero.Domain.Models.ThirdParty;

public class IntegrationValue
{
  /// <summary>
  /// StringEnumConverter makes Newtonsoft write and read Type as the enum member name instead of
  /// its number.
  /// </summary>
  [JsonConverter(typeof(StringEnumConverter))]
  public IntegrationType Type { get; set; }

  public string Value { get; set; }

  public override string ToString()
  {
    StringBuilder str = new StringBuilder();
    str.AppendLine(base.ToString());
    str.AppendLine(nameof(Type) + ": " + this.Type);
    str.AppendLine(nameof(Value) + ": " + this.Value);
    return str.ToString();
  }
}
