/*
 * Describes one agent as a flat set of values and turns them into an orderdata XML document of
 * named field elements. ToBearPrintingXml writes a fixed header, then one field element per value
 * in a fixed order, then the closing tag. Most values are escaped with HtmlEncode.
 */
using System.Text;
using System.Web;

namespace Torbero.Domain.Models.ThirdParty.BearPrinting;

public class AgentResult
{
  public int AgentId { get; set; }

  /// <summary>
  /// Holds the same text that the XML writes literally for the client and agency fields; the XML
  /// method reads neither this property nor Agency.
  /// </summary>
  public string Client { get; set; } = "Example Realty";

  public string Agency { get; set; } = "Example Realty";

  public string FirstName { get; set; }

  public string LastName { get; set; }

  public string Title { get; set; }

  public string WorkPhone { get; set; }

  public string MobilePhone { get; set; }

  public string Fax { get; set; }

  public string Branch { get; set; }

  public int? BranchId { get; set; }

  public string Email { get; set; }

  public string Website { get; set; }

  public string Address { get; set; }

  public string City { get; set; }

  public string State { get; set; }

  public string Zip { get; set; }

  public string AgencyPhone { get; set; }

  public string AgentPhoto { get; set; }

  public string AdminLevel { get; set; }

  public string TorberoAppUrl { get; set; }

  /// <summary>
  /// Builds the XML by string concatenation. A null string property encodes to null and
  /// concatenates as empty, so it gives an empty field element rather than leaving the element out.
  /// </summary>
  public string ToBearPrintingXml()
  {
    StringBuilder str = new StringBuilder();
    str.Append("<?xml version=\"1.0\" encoding=\"utf-8\"?><orderdata>");

    // AgentId is an int, so the object overload of HtmlEncode formats it; for example, 42 produces
    // <field name="agentID">42</field>.
    str.AppendFormat("<field name=\"agentID\">{0}</field>",
      HttpUtility.HtmlEncode(this.AgentId));

    str.Append("<field name=\"client\">Example Realty</field>");
    str.Append("<field name=\"agency\">Example Realty</field>");
    str.Append("<field name=\"firstName\">" +
               HttpUtility.HtmlEncode(this.FirstName) + "</field>");
    str.Append("<field name=\"lastName\">" + HttpUtility.HtmlEncode(this.LastName) +
               "</field>");
    str.Append("<field name=\"title\">" + HttpUtility.HtmlEncode(this.Title) +
               "</field>");
    str.Append("<field name=\"workPhone\">" + HttpUtility.HtmlEncode(this.WorkPhone) +
               "</field>");
    str.Append("<field name=\"mobilePhone\">" +
               HttpUtility.HtmlEncode(this.MobilePhone) + "</field>");
    str.Append("<field name=\"fax\">" + HttpUtility.HtmlEncode(this.Fax) + "</field>");
    str.Append("<field name=\"branch\">" + HttpUtility.HtmlEncode(this.Branch) +
               "</field>");

    // BranchId is written without encoding, and a null value formats as empty text, so this
    // element is always present.
    str.Append(string.Format("<field name=\"branchID\">{0}</field>",
      this.BranchId));

    str.Append("<field name=\"email\">" + HttpUtility.HtmlEncode(this.Email) + "</field>");
    str.Append("<field name=\"website\">" + HttpUtility.HtmlEncode(this.Website) +
               "</field>");
    str.Append("<field name=\"address\">" + HttpUtility.HtmlEncode(this.Address) +
               "</field>");
    str.Append("<field name=\"city\">" + HttpUtility.HtmlEncode(this.City) + "</field>");
    str.Append("<field name=\"state\">" + HttpUtility.HtmlEncode(this.State) + "</field>");
    str.Append("<field name=\"zip\">" + HttpUtility.HtmlEncode(this.Zip) + "</field>");
    // Country is fixed text and is not taken from any property.
    str.Append("<field name=\"country\">USA</field>");
    str.Append("<field name=\"AgencyPhone\">" +
               HttpUtility.HtmlEncode(this.AgencyPhone) + "</field>");

    // The output keys are literal strings that differ from the property names in case and
    // spelling, for example agentPhoto1 here. Renaming a property does not change the keys.
    str.Append("<field name=\"agentPhoto1\">" +
               HttpUtility.HtmlEncode(this.AgentPhoto) + "</field>");

    str.Append("<field name=\"adminLevel\">" + HttpUtility.HtmlEncode(this.AdminLevel) +
               "</field>");

    str.Append("<field name=\"torberoAppUrl\">" + HttpUtility.HtmlEncode(this.TorberoAppUrl) +
               "</field>");

    str.Append("</orderdata>");
    return str.ToString();
  }
}
