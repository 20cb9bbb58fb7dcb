/*
 * A phone type with int Id and Name, linked to a PhoneCategory.
 */
namespace Torbero.Domain.Models.Roster
{
    using Contracts;

    public class PhoneType : IIdentifiable, IIdentifiable<int>, INamed
    {
        public PhoneCategory PhoneCategory { get; set; }

        public int Id { get; set; }

        public string Name { get; set; }
    }
}
