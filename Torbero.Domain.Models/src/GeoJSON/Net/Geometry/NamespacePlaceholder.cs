/*
 * Empty class whose only role is to make this namespace exist.
 */
namespace GeoJSON.Net.Geometry;

public class NamespacePlaceholder
{
}
