/*
 * Empty class whose only role is to make this namespace exist.
 */
namespace GeoJSON.Net;

public class NamespacePlaceholder
{
}
