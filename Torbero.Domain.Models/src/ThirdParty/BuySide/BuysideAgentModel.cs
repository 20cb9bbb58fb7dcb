/*
 * Agent attached to a contact: name, email and reference id strings.
 */
namespace Torbero.Domain.Models.ThirdParty.BuySide;

public class BuysideAgentModel
{
  public string first_name { get; set; }

  public string last_name { get; set; }

  public string email { get; set; }

  public string referenceId { get; set; }
}
