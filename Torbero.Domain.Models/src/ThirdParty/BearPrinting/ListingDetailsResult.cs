/*
 * Carries one listing's details as strings and string lists, and serializes them into an orderdata
 * XML document of named field elements. ToBearPrintingXml writes the agent id first, then each
 * feature list as a count field followed by numbered item fields. Scalar fields, the pictures list
 * and the remaining scalars follow in a fixed order. Nearly every value passes through
 * HttpUtility.HtmlEncode; the property type is mapped by ToBearPrintingPropertyType and written
 * unencoded.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using Torbero.Domain.Models.RealEstate;

namespace Torbero.Domain.Models.ThirdParty.BearPrinting;

public class ListingDetailsResult
{
  public string AgentId { get; set; }

  /// <summary>
  /// The list properties have no initializer and start as null. ToBearPrintingXml calls Any on each
  /// one, which throws ArgumentNullException for null, so every list, Pictures included, must be
  /// assigned before serializing, even if it is empty.
  /// </summary>
  public List<string> Common { get; set; }

  public List<string> Exterior { get; set; }

  public List<string> Floors { get; set; }

  public List<string> HeatingCooling { get; set; }

  public List<string> Interior { get; set; }

  public List<string> Roof { get; set; }

  public List<string> Sites { get; set; }

  public List<string> ArchitectureStyles { get; set; }

  public List<string> Utilities { get; set; }

  public List<string> Views { get; set; }

  public List<string> Pictures { get; set; }

  public string CityName { get; set; }

  public string Community { get; set; }

  public string County { get; set; }

  public string Description { get; set; }

  public string ElementarySchool { get; set; }

  public string Fireplaces { get; set; }

  public string GarageCapacity { get; set; }

  public string HighSchool { get; set; }

  public string Latitude { get; set; }

  public string Longitude { get; set; }

  /// <summary>
  /// ListDate, Price, SquareFeet and similar values are held as preformatted strings and are
  /// written as given after encoding; no number or date formatting happens here.
  /// </summary>
  public string ListDate { get; set; }

  public string ListingId { get; set; }

  public string LotSize { get; set; }

  public string LotDetails { get; set; }

  public string MiddleSchool { get; set; }

  public string MlsId { get; set; }

  public string Bathrooms { get; set; }

  public string Bedrooms { get; set; }

  public string Price { get; set; }

  /// <summary>
  /// PropertyType is an enum, so it cannot be null and holds the enum's zero value when unset.
  /// </summary>
  public PropertyType PropertyType { get; set; }

  public string SchoolDistrict { get; set; }

  public string ShortCode { get; set; }

  /// <summary>
  /// ShortUrl starts empty while the other strings start null; both encode to an empty short-url
  /// element.
  /// </summary>
  public string ShortUrl { get; set; } = string.Empty;

  public string SquareFeet { get; set; }

  public string StateCode { get; set; }

  public string Status { get; set; }

  public string StatusType { get; set; }

  public string StreetAddress { get; set; }

  public string VirtualTourUrl { get; set; }

  public string YearBuilt { get; set; }

  public string Zipcode { get; set; }

  public string Heading { get; set; }

  public string Taxes { get; set; }

  public string Url { get; set; }

  /// <summary>
  /// Field names are literal strings that mix hyphens, underscores and camel case, for example
  /// list-date, lot_details and mlsId. They are the output keys, so changing their spelling changes
  /// the document.
  /// </summary>
  public string ToBearPrintingXml()
  {
    StringBuilder str = new StringBuilder();
    str.Append("<?xml version=\"1.0\" encoding=\"utf-8\"?><orderdata>");

    // AgentId is a string here, unlike the int in AgentResult, and is encoded like any other text.
    str.Append("<field name=\"agent-id\">" + HttpUtility.HtmlEncode(this.AgentId) +
               "</field>");

    // An empty list writes nothing at all, so it leaves no count field in the output rather than a
    // count of 0.
    if (this.Common.Any())
    {
      str.Append(string.Format("<field name=\"common-count\">{0}</field>",
        this.Common.Count));

      // The counter is pre-incremented inside the format call, so items are numbered from 1. For
      // Common = ["Pool", "Gym"] the output is common-count 2, common-1 Pool, common-2 Gym.
      var commonPlusTone = 0;

      // The count field comes before the items, and numbering follows list order, so reordering
      // the list changes which value each numbered key carries.
      foreach (var common in this.Common)
      {
        str.Append(string.Format("<field name=\"common-{0}\">{1}</field>",
          ++commonPlusTone, HttpUtility.HtmlEncode(common)));
      }
    }

    // The exterior, floors, heating-cooling, interior and roof blocks repeat the same
    // count-then-items pattern, each with its own key prefix.
    if (this.Exterior.Any())
    {
      str.Append(string.Format("<field name=\"exterior-count\">{0}</field>",
        this.Exterior.Count));

      var exteriorPlusTone = 0;

      foreach (var exterior in this.Exterior)
      {
        str.Append(string.Format("<field name=\"exterior-{0}\">{1}</field>",
          ++exteriorPlusTone, HttpUtility.HtmlEncode(exterior)));
      }
    }

    if (this.Floors.Any())
    {
      str.Append(string.Format("<field name=\"floors-count\">{0}</field>",
        this.Floors.Count));

      var floorsPlusTone = 0;

      foreach (var floor in this.Floors)
      {
        str.Append(string.Format("<field name=\"floors-{0}\">{1}</field>",
          ++floorsPlusTone, HttpUtility.HtmlEncode(floor)));
      }
    }

    if (this.HeatingCooling.Any())
    {
      str.Append(string.Format("<field name=\"heating-cooling-count\">{0}</field>",
        this.HeatingCooling.Count));

      var heatingCoolingPlusTone = 0;

      foreach (var heatingCooling in this.HeatingCooling)
      {
        str.Append(string.Format("<field name=\"heating-cooling-{0}\">{1}</field>",
          ++heatingCoolingPlusTone, HttpUtility.HtmlEncode(heatingCooling)));
      }
    }

    if (this.Interior.Any())
    {
      str.Append(string.Format("<field name=\"interior-count\">{0}</field>",
        this.Interior.Count));

      var interiorPlusTone = 0;

      foreach (var interior in this.Interior)
      {
        str.Append(string.Format("<field name=\"interior-{0}\">{1}</field>",
          ++interiorPlusTone, HttpUtility.HtmlEncode(interior)));
      }
    }

    if (this.Roof.Any())
    {
      str.Append(string.Format("<field name=\"roof-count\">{0}</field>",
        this.Roof.Count));

      var roofPlusTone = 0;

      foreach (var roof in this.Roof)
      {
        str.Append(string.Format("<field name=\"roof-{0}\">{1}</field>",
          ++roofPlusTone, HttpUtility.HtmlEncode(roof)));
      }
    }

    // Sites uses the singular prefix site-, giving site-count and site-1, not sites-.
    if (this.Sites.Any())
    {
      str.Append(string.Format("<field name=\"site-count\">{0}</field>",
        this.Sites.Count));

      var sitesPlusTone = 0;

      foreach (var site in this.Sites)
      {
        str.Append(string.Format("<field name=\"site-{0}\">{1}</field>",
          ++sitesPlusTone, HttpUtility.HtmlEncode(site)));
      }
    }

    // ArchitectureStyles uses the prefix architecture-style-, so its count key is
    // architecture-style-count.
    if (this.ArchitectureStyles.Any())
    {
      str.Append(string.Format("<field name=\"architecture-style-count\">{0}</field>",
        this.ArchitectureStyles.Count));

      var archStylePlusTone = 0;

      foreach (var style in this.ArchitectureStyles)
      {
        str.Append(string.Format("<field name=\"architecture-style-{0}\">{1}</field>",
          ++archStylePlusTone, HttpUtility.HtmlEncode(style)));
      }
    }

    if (this.Utilities.Any())
    {
      str.Append(string.Format("<field name=\"utilities-count\">{0}</field>",
        this.Utilities.Count));

      var utilitiesPlusTone = 0;

      foreach (var utility in this.Utilities)
      {
        str.Append(string.Format("<field name=\"utilities-{0}\">{1}</field>",
          ++utilitiesPlusTone, HttpUtility.HtmlEncode(utility)));
      }
    }

    // Views likewise uses the singular prefix view-.
    if (this.Views.Any())
    {
      str.Append(string.Format("<field name=\"view-count\">{0}</field>",
        this.Views.Count));

      var viewPlusTone = 0;

      foreach (var view in this.Views)
      {
        str.Append(string.Format("<field name=\"view-{0}\">{1}</field>",
          ++viewPlusTone, HttpUtility.HtmlEncode(view)));
      }
    }

    // From here each scalar field is written once. A null value encodes to null and concatenates
    // as empty, so every scalar field element is always present.
    str.Append("<field name=\"city-name\">" + HttpUtility.HtmlEncode(this.CityName) +
               "</field>");

    str.Append("<field name=\"community\">" + HttpUtility.HtmlEncode(this.Community) +
               "</field>");

    str.Append("<field name=\"county\">" + HttpUtility.HtmlEncode(this.County) +
               "</field>");

    str.Append("<field name=\"description\">" + HttpUtility.HtmlEncode(this.Description) +
               "</field>");

    // The school fields are written in the order elementary, middle, high, which differs from the
    // property declaration order; the output follows these statements.
    str.Append("<field name=\"elementary_school\">" +
               HttpUtility.HtmlEncode(this.ElementarySchool) + "</field>");

    str.Append("<field name=\"middle_school\">" + HttpUtility.HtmlEncode(this.MiddleSchool) +
               "</field>");

    str.Append("<field name=\"high_school\">" + HttpUtility.HtmlEncode(this.HighSchool) +
               "</field>");

    str.Append("<field name=\"fireplaces\">" + HttpUtility.HtmlEncode(this.Fireplaces) +
               "</field>");

    str.Append("<field name=\"garage_capacity\">" +
               HttpUtility.HtmlEncode(this.GarageCapacity) + "</field>");

    str.Append("<field name=\"latitude\">" + HttpUtility.HtmlEncode(this.Latitude) +
               "</field>");

    str.Append("<field name=\"longitude\">" + HttpUtility.HtmlEncode(this.Longitude) +
               "</field>");

    str.Append("<field name=\"list-date\">" + HttpUtility.HtmlEncode(this.ListDate) +
               "</field>");

    str.Append("<field name=\"lot-size\">" + HttpUtility.HtmlEncode(this.LotSize) +
               "</field>");

    // The text sqft is appended after the encoded value inside the element. A LotDetails of 5000
    // yields "5000 sqft", and a null one still yields " sqft".
    str.Append("<field name=\"lot_details\">" + HttpUtility.HtmlEncode(this.LotDetails) +
               " sqft</field>");

    str.Append("<field name=\"mlsId\">" + HttpUtility.HtmlEncode(this.MlsId) + "</field>");

    str.Append("<field name=\"listingId\">" + HttpUtility.HtmlEncode(this.ListingId) +
               "</field>");

    str.Append("<field name=\"shortcode\">" + HttpUtility.HtmlEncode(this.ShortCode) +
               "</field>");

    str.Append("<field name=\"num-bathrooms\">" +
               HttpUtility.HtmlEncode(this.Bathrooms) + "</field>");

    str.Append("<field name=\"num-bedrooms\">" + HttpUtility.HtmlEncode(this.Bedrooms) +
               "</field>");

    // Pictures sit between bedrooms and price in the output. They use picture-count with item keys
    // picture-url-N, unlike the other lists, whose item prefix matches their count prefix.
    if (this.Pictures.Any())
    {
      str.Append(string.Format("<field name=\"picture-count\">{0}</field>",
        this.Pictures.Count));

      var picturesPlusTone = 0;

      foreach (var picture in this.Pictures)
      {
        str.Append(string.Format("<field name=\"picture-url-{0}\">{1}</field>",
          ++picturesPlusTone, HttpUtility.HtmlEncode(picture)));
      }
    }

    str.Append("<field name=\"price\">" + HttpUtility.HtmlEncode(this.Price) + "</field>");

    // The property type is mapped by ToBearPrintingPropertyType and written without HtmlEncode;
    // for example, CondoOrTownhouse becomes Condo/Townhouse.
    str.Append("<field name=\"property-type\">" +
               this.PropertyType.ToBearPrintingPropertyType() + "</field>");

    str.Append("<field name=\"school_district\">" +
               HttpUtility.HtmlEncode(this.SchoolDistrict) + "</field>");

    str.Append("<field name=\"square-feet\">" + HttpUtility.HtmlEncode(this.SquareFeet) +
               "</field>");

    str.Append("<field name=\"state-code\">" + HttpUtility.HtmlEncode(this.StateCode) +
               "</field>");

    str.Append("<field name=\"status\">" + HttpUtility.HtmlEncode(this.Status) +
               "</field>");

    str.Append("<field name=\"status-type\">" + HttpUtility.HtmlEncode(this.StatusType) +
               "</field>");

    str.Append("<field name=\"street-address\">" +
               HttpUtility.HtmlEncode(this.StreetAddress) + "</field>");

    str.Append("<field name=\"virtual-tour-url\">" +
               HttpUtility.HtmlEncode(this.VirtualTourUrl) + "</field>");

    str.Append("<field name=\"year-built\">" + HttpUtility.HtmlEncode(this.YearBuilt) +
               "</field>");

    str.Append("<field name=\"zipcode\">" + HttpUtility.HtmlEncode(this.Zipcode) +
               "</field>");

    str.Append("<field name=\"heading\">" + HttpUtility.HtmlEncode(this.Heading) + "</field>");

    str.Append("<field name=\"taxes\">" + HttpUtility.HtmlEncode(this.Taxes) + "</field>");

    // The url and short-url fields come last, just before the closing orderdata tag.
    str.Append("<field name=\"url\">" + HttpUtility.HtmlEncode(this.Url) + "</field>");
    str.Append("<field name=\"short-url\">" + HttpUtility.HtmlEncode(this.ShortUrl) + "</field>");

    str.Append("</orderdata>");
    return str.ToString();
  }
}
