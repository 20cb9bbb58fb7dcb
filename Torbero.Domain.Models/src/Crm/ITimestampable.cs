/*
 * Creation and update times as longs; Updated is nullable, so a record never updated can hold
 * null.
 */
namespace Torbero.Domain.Models.Crm
{
    public interface ITimestampable
    {
        long Created { get; set; }
        long? Updated { get; set; }
    }
}
