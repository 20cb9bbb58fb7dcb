/*
 * Adds a Name to Identifiable, and NamedIntId fixes T to int; ToString appends a Name line after
 * the base output.
 */
using System.Text;

namespace Torbero.Domain.Models;

public class NamedIntId : NamedIdentifiable<int>
{
}

public class NamedIdentifiable<T> : Identifiable<T>, Contracts.INamed
{
  public string Name { get; set; }

  public override string ToString()
  {
    StringBuilder str = new StringBuilder();
    str.AppendLine(base.ToString());
    str.AppendLine(nameof(Name) + ": " + Name);
    return str.ToString();
  }
}
