/*
 * A designation identified by an int Id and Name, plus a short abbreviation.
 */
namespace Torbero.Domain.Models.Roster
{
    using Contracts;

    public class Designation : IIdentifiable, IIdentifiable<int>, INamed
    {
        public int Id { get; set; }

        public string Name { get; set; }

        public string Abbreviation { get; set; }
    }
}
