// Part of stubs/PublicApi: plane geometry for rings given as (lat, lng) points: inside tests,
// self-intersection, simplification and repair (used by map search and the polygon service).
using System.Globalization;

namespace PublicApi;

public readonly record struct Pt(double Lat, double Lng);

public static class Geo
{
    /// <summary>Parses the client's "lat,lng,lat,lng,..." ring text; null when it is malformed.</summary>
    public static List<Pt> ParseRing(string text)
    {
        var parts = (text ?? "").Split(',', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
        if (parts.Length % 2 != 0) return null;
        var ring = new List<Pt>();
        for (var i = 0; i < parts.Length; i += 2)
        {
            if (!double.TryParse(parts[i], NumberStyles.Float, CultureInfo.InvariantCulture, out var lat)
                || !double.TryParse(parts[i + 1], NumberStyles.Float, CultureInfo.InvariantCulture, out var lng)) return null;
            ring.Add(new Pt(lat, lng));
        }
        return ring;
    }

    public static string Format(IEnumerable<Pt> ring) =>
        string.Join(",", ring.Select(p => p.Lat.ToString("R", CultureInfo.InvariantCulture) + "," + p.Lng.ToString("R", CultureInfo.InvariantCulture)));

    /// <summary>Ray casting; the ring may or may not repeat its first point.</summary>
    public static bool Inside(IReadOnlyList<Pt> ring, Pt p)
    {
        var inside = false;
        for (int i = 0, j = ring.Count - 1; i < ring.Count; j = i++)
        {
            var a = ring[i];
            var b = ring[j];
            if ((a.Lat > p.Lat) != (b.Lat > p.Lat) && p.Lng < (b.Lng - a.Lng) * (p.Lat - a.Lat) / (b.Lat - a.Lat) + a.Lng)
                inside = !inside;
        }
        return inside;
    }

    /// <summary>True for the 4-corner axis-aligned rectangle the client builds from the map bounds.</summary>
    public static bool IsBoundsRectangle(IReadOnlyList<Pt> r) =>
        r.Count == 4 && r[0].Lat == r[1].Lat && r[2].Lat == r[3].Lat && r[1].Lng == r[2].Lng && r[0].Lng == r[3].Lng;

    /// <summary>Distinct points in order, without the closing repeat.</summary>
    public static List<Pt> Open(IEnumerable<Pt> ring)
    {
        var list = new List<Pt>();
        foreach (var p in ring)
            if (list.Count == 0 || list[^1] != p) list.Add(p);
        if (list.Count > 1 && list[0] == list[^1]) list.RemoveAt(list.Count - 1);
        return list;
    }

    /// <summary>Why the ring is not a simple polygon, or null when it is.</summary>
    public static string Problem(IReadOnlyList<Pt> ring)
    {
        if (ring == null) return "Polygon text is malformed";
        var r = Open(ring);
        if (r.Distinct().Count() < 3) return "Polygon needs at least 3 distinct points";
        if (r.Count != r.Distinct().Count()) return "Polygon repeats a point";
        for (var i = 0; i < r.Count; i++)
        for (var j = i + 1; j < r.Count; j++)
        {
            if (j == i + 1 || (i == 0 && j == r.Count - 1)) continue;
            if (Cross(r[i], r[(i + 1) % r.Count], r[j], r[(j + 1) % r.Count]))
                return $"Edges {i} and {j} intersect";
        }
        return Math.Abs(Area(r)) < 1e-12 ? "Polygon has no area" : null;
    }

    /// <summary>Drops repeats, simplifies (Douglas-Peucker) and, if the result still crosses
    /// itself, replaces it by its convex hull.</summary>
    public static List<Pt> Optimize(IReadOnlyList<Pt> ring, double tolerance = 0.0001)
    {
        var r = Open(ring).Distinct().ToList();
        if (r.Count < 3) return r;
        var closed = r.Append(r[0]).ToList();
        var simple = Simplify(closed, tolerance);
        simple.RemoveAt(simple.Count - 1);
        if (simple.Count < 3) simple = r;
        return Problem(simple) == null ? simple : Hull(r);
    }

    public static List<Pt> Simplify(List<Pt> pts, double tolerance)
    {
        if (pts.Count < 3) return pts.ToList();
        var (index, max) = (0, 0.0);
        for (var i = 1; i < pts.Count - 1; i++)
        {
            var d = Distance(pts[i], pts[0], pts[^1]);
            if (d > max) (index, max) = (i, d);
        }
        if (max <= tolerance) return new List<Pt> { pts[0], pts[^1] };
        var left = Simplify(pts.GetRange(0, index + 1), tolerance);
        var right = Simplify(pts.GetRange(index, pts.Count - index), tolerance);
        left.RemoveAt(left.Count - 1);
        left.AddRange(right);
        return left;
    }

    /// <summary>Convex hull (monotone chain), counter-clockwise.</summary>
    public static List<Pt> Hull(IEnumerable<Pt> points)
    {
        var p = points.Distinct().OrderBy(x => x.Lng).ThenBy(x => x.Lat).ToList();
        if (p.Count < 3) return p;
        var hull = new List<Pt>();
        foreach (var pass in new[] { p, Enumerable.Reverse(p).ToList() })
        {
            var start = hull.Count;
            foreach (var pt in pass)
            {
                while (hull.Count >= start + 2 && Turn(hull[^2], hull[^1], pt) <= 0) hull.RemoveAt(hull.Count - 1);
                hull.Add(pt);
            }
            hull.RemoveAt(hull.Count - 1);
        }
        return hull;
    }

    /// <summary>Miles between two points (haversine).</summary>
    public static double Miles(Pt a, Pt b)
    {
        double Rad(double d) => d * Math.PI / 180;
        var h = Math.Pow(Math.Sin(Rad(b.Lat - a.Lat) / 2), 2)
                + Math.Cos(Rad(a.Lat)) * Math.Cos(Rad(b.Lat)) * Math.Pow(Math.Sin(Rad(b.Lng - a.Lng) / 2), 2);
        return 3958.8 * 2 * Math.Asin(Math.Sqrt(h));
    }

    private static double Turn(Pt o, Pt a, Pt b) => (a.Lng - o.Lng) * (b.Lat - o.Lat) - (a.Lat - o.Lat) * (b.Lng - o.Lng);

    private static double Area(IReadOnlyList<Pt> r) =>
        r.Select((p, i) => p.Lng * r[(i + 1) % r.Count].Lat - r[(i + 1) % r.Count].Lng * p.Lat).Sum() / 2;

    private static bool Cross(Pt a, Pt b, Pt c, Pt d)
    {
        double d1 = Turn(c, d, a), d2 = Turn(c, d, b), d3 = Turn(a, b, c), d4 = Turn(a, b, d);
        if (((d1 > 0 && d2 < 0) || (d1 < 0 && d2 > 0)) && ((d3 > 0 && d4 < 0) || (d3 < 0 && d4 > 0))) return true;
        return (d1 == 0 && On(c, d, a)) || (d2 == 0 && On(c, d, b)) || (d3 == 0 && On(a, b, c)) || (d4 == 0 && On(a, b, d));
    }

    private static bool On(Pt a, Pt b, Pt p) =>
        Math.Min(a.Lat, b.Lat) <= p.Lat && p.Lat <= Math.Max(a.Lat, b.Lat) && Math.Min(a.Lng, b.Lng) <= p.Lng && p.Lng <= Math.Max(a.Lng, b.Lng);

    private static double Distance(Pt p, Pt a, Pt b)
    {
        double dx = b.Lng - a.Lng, dy = b.Lat - a.Lat;
        if (dx == 0 && dy == 0) return Math.Sqrt(Math.Pow(p.Lng - a.Lng, 2) + Math.Pow(p.Lat - a.Lat, 2));
        return Math.Abs(dy * p.Lng - dx * p.Lat + b.Lng * a.Lat - b.Lat * a.Lng) / Math.Sqrt(dx * dx + dy * dy);
    }
}
