/*
 * A settable longitude and latitude pair held as decimals.
 */
namespace Torbero.Domain.Models.GeoJson
{
    public interface IPosition
    {
        decimal Longitude { get; set; }
        decimal Latitude { get; set; }
    }
}
