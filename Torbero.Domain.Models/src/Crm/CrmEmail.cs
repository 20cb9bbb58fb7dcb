/*
 * Adds no members to Email; its constructor records this subtype's full name as ResourceTypeName.
 */
namespace Torbero.Domain.Models.Crm
{
    public class CrmEmail : Email
    {
    }
}
