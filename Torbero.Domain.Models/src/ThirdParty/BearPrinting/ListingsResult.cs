/*
 * Wraps listing items in a listings root element and writes each item's own element in order of
 * Status.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Torbero.Domain.Models.ThirdParty.BearPrinting;

public class ListingsResult
{
  public List<ListingItem> Listings { get; set; } = new List<ListingItem>();

  public string ToBearPrintingXml()
  {
    StringBuilder str = new StringBuilder(
      "<?xml version=\"1.0\" encoding=\"utf-8\"?><listings>");

    // OrderBy is a stable sort, so listings with equal Status keep their list order.
    foreach (var listing in from a in this.Listings orderby a.Status select a)
    {
      str.Append(listing.ToBearPrintingXmlElement());
    }

    str.Append("</listings>");

    return str.ToString();
  }
}
