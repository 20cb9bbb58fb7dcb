/*
 * Contact record combining an address, an agent, the contact's name and email, and an array of
 * lead types.
 */
namespace Torbero.Domain.Models.ThirdParty.BuySide;

public class BuysideContactModel
{
  public BuysideAddressModel address { get; set; }

  public BuysideAgentModel agent { get; set; }

  public string first_name { get; set; }

  public string last_name { get; set; }

  public string email { get; set; }

  public string[] lead_types { get; set; }
}
