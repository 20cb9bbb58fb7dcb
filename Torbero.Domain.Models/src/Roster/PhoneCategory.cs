/*
 * An id and name pair that a PhoneType refers to as its category.
 */
namespace Torbero.Domain.Models.Roster
{
    public class PhoneCategory
    {
        public int Id { get; set; }

        public string Name { get; set; }
    }
}
