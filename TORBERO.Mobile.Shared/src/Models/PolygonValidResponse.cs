/*
 * Result of a polygon validity check: a flag plus Debug text.
 */
namespace TORBERO.Mobile.Shared.Models {
    public class PolygonValidResponse
    {
        public bool Valid { get; set; }
        public string Debug { get; set; }
    }
}
