/*
 * Represents one listing in a list of listings and writes it as a single self-closing listing
 * element whose values are attributes. Each attribute is followed by a space, so the element ends
 * with a space before />.
 */
using System.Text;
using System.Web;
using Torbero.Domain.Models.RealEstate;

namespace Torbero.Domain.Models.ThirdParty.BearPrinting;

public class ListingItem
{
  public string Mls { get; set; }

  public string AgentId { get; set; }

  public string FirstName { get; set; }

  public string LastName { get; set; }

  public string ListingId { get; set; }

  public string MlsListingId { get; set; }

  public string ShortCode { get; set; }

  public string ShortUrl { get; set; } = string.Empty;

  public string Status { get; set; }

  public string StatusType { get; set; }

  public string ListDate { get; set; }

  public PropertyType PropertyType { get; set; }

  public string Address { get; set; }

  public string Url { get; set; }

  public string ToBearPrintingXmlElement()
  {
    StringBuilder str = new StringBuilder("<listing ");
    // Mls is lowercased but not encoded. ToLowerInvariant on a null Mls throws
    // NullReferenceException, so Mls must be set before serializing.
    str.Append("mls=\"" + this.Mls.ToLowerInvariant() + "\" ");
    // HtmlEncode escapes double quotes, which keeps each value inside its quoted attribute.
    str.Append("agentid=\"" + HttpUtility.HtmlEncode(this.AgentId) + "\" ");
    str.Append("firstname=\"" + HttpUtility.HtmlEncode(this.FirstName) + "\" ");
    str.Append("lastname=\"" + HttpUtility.HtmlEncode(this.LastName) + "\" ");
    str.Append("listingid=\"" + HttpUtility.HtmlEncode(this.ListingId) + "\" ");
    str.Append("mlslistingid=\"" + HttpUtility.HtmlEncode(this.MlsListingId) + "\" ");
    str.Append("shortcode=\"" + HttpUtility.HtmlEncode(this.ShortCode) + "\" ");
    str.Append("status=\"" + HttpUtility.HtmlEncode(this.Status) + "\" ");
    str.Append("statusType=\"" + HttpUtility.HtmlEncode(this.StatusType) + "\" ");
    str.Append("listDate=\"" + HttpUtility.HtmlEncode(this.ListDate) + "\" ");

    // The mapped property type is written without encoding.
    str.Append("propertytype=\"" + this.PropertyType.ToBearPrintingPropertyType() +
               "\" ");

    str.Append("address=\"" + HttpUtility.HtmlEncode(this.Address) + "\" ");
    str.Append("url=\"" + HttpUtility.HtmlEncode(this.Url) + "\" ");
    // ShortUrl defaults to empty, so short-url is an empty attribute when unset.
    str.Append("short-url=\"" + HttpUtility.HtmlEncode(this.ShortUrl) + "\" ");
    str.Append("/>");

    return str.ToString();
  }
}
