/*
 * Internal contract for a named place with an integer ID and a GeoPoint location.
 */
namespace Torbero.Domain.Models.Geography
{
    interface IPlace
    {
        int ID { get; set; }
        string Name { get; set; }
        GeoPoint Location { get; set; }
    }
}
