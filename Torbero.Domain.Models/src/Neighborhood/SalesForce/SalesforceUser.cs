/*
 * Holds a name and a string id; its namespace ends in SalesForce, which C# treats as separate from
 * the Salesforce namespace its neighbours use.
 */
namespace Torbero.Domain.Models.Neighborhood.SalesForce
{
    public class SalesforceUser
    {
        public string Name { get; set; }
        public string Id { get; set; }
    }
}
