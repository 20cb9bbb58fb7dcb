/*
 * IntListItem subtype naming an office category; Office defaults to Id 1, Sales.
 */
namespace Torbero.Domain.Models.Roster
{
    using Meta;

    public class OfficeType : IntListItem
    {
    }
}
