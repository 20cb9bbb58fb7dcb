/*
 * A language identified by an int Id and a Name.
 */
namespace Torbero.Domain.Models.Roster
{
    using Contracts;

    public class Language : IIdentifiable, IIdentifiable<int>, INamed
    {
        public int Id { get; set; }

        public string Name { get; set; }

    }
}
