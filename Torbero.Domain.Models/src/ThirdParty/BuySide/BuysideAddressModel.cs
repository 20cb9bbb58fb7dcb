/*
 * Postal address of a contact as plain strings, with the lowercase property names kept as they
 * stand.
 */
namespace Torbero.Domain.Models.ThirdParty.BuySide;

public class BuysideAddressModel
{
  public string address1 { get; set; }

  public string address2 { get; set; }

  public string city { get; set; }

  public string state { get; set; }

  public string zipcode { get; set; }
}
