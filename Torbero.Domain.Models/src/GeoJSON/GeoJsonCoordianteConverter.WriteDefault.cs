using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Torbero.Domain.Models.GeoJson
{
    public partial class GeoJsonCoordianteConverter
    {
        /// <summary>
        /// Writes the value as plain JSON, without this converter at the top level.
        /// </summary>
        private void WriteDefault(JsonWriter writer, object value)
        {
            JToken.FromObject(value).WriteTo(writer);
        }
    }
}
