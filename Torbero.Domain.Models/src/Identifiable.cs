/*
 * Base for entities with an Id of type T; ToString prints the runtime type name, then an Id line.
 */
using System.Text;

namespace Torbero.Domain.Models;

public class Identifiable<T> : Contracts.IIdentifiable<T>
{
  public virtual T Id { get; set; }

  public override string ToString()
  {
    StringBuilder str = new StringBuilder();
    str.AppendLine(base.ToString());
    str.AppendLine(nameof(Id) + ": " + Id);
    return str.ToString();
  }
}
