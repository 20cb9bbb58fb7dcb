/*
 * Source states in the SalesForce roster models; Unknown is 0 and the default.
 */
namespace Torbero.Domain.Models.Roster.SalesForce
{
    public enum SourceStatus
    {
        Unknown = 0,
        TorberoDb,
        Salesforce,
        SalesforcePending
    }
}
