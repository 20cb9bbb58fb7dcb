/*
 * Paging window held in two public fields, skip count and row count; ToString prints the type name
 * and both values.
 */
using System.Text;

namespace Torbero.Domain.Models;

public class Pageable
{
  public int PageSkip;

  public int PageRows;

  public override string ToString()
  {
    StringBuilder str = new StringBuilder();
    str.AppendLine(base.ToString());
    str.AppendLine(nameof(PageSkip) + ": " + this.PageSkip);
    str.AppendLine(nameof(PageRows) + ": " + this.PageRows);
    return str.ToString();
  }
}
