/*
 * A polygon of GeoPoints built from a comma-separated coordinate string, with a test for whether a
 * point lies inside it. The string constructor fills Points, closes the ring and records a
 * bounding box. IsCoordinateInPoly rejects points outside that box, then counts edge crossings
 * around the closed ring.
 */
using System;
using System.Collections.Generic;

namespace Torbero.Domain.Models.Geography
{
	public class Polygon
	{
		private GeoPoint TopLeft;
		private GeoPoint BottomRight;

		#region General Properties
		public List<GeoPoint> Points { get; } 
		#endregion

		#region Constructors
		public Polygon()
		{
			Points = new List<GeoPoint>();
			TopLeft = GeoPoint.Null;
			BottomRight = GeoPoint.Null;
		}

		public Polygon(string points)
		{
			TopLeft = new GeoPoint();
			BottomRight = new GeoPoint();

			string[] pointVals = points.Split(',');
			// Values are read in pairs. An empty string splits into one empty value and fails
			// here, outside the try block, so this exception is not wrapped as "Bad coordinate."
			if (pointVals.Length % 2 != 0) throw new Exception("Odd number of values.");

			try
			{
				Points = new List<GeoPoint>();
				for (int i = 0, p = 0; i < pointVals.Length; i += 2, p++)
				{
					Points.Add(new GeoPoint(float.Parse(pointVals[i]), float.Parse(pointVals[i + 1])));

					if (Points[p].Latitude > TopLeft.Latitude || TopLeft.Latitude == 0 || TopLeft.Latitude == null)
						TopLeft.Latitude = Points[p].Latitude;
					else if (Points[p].Latitude < BottomRight.Latitude || BottomRight.Latitude == 0 || BottomRight.Latitude == null)
						BottomRight.Latitude = Points[p].Latitude;

					if (Points[p].Longitude > BottomRight.Longitude || BottomRight.Longitude == 0 || BottomRight.Latitude == null)
						BottomRight.Longitude = Points[p].Longitude;
					else if (Points[p].Longitude < TopLeft.Longitude || TopLeft.Longitude == 0 || TopLeft.Latitude == null)
						TopLeft.Longitude = Points[p].Longitude;
				}

				// Closes the ring by repeating the first point when the last point differs, so the
				// crossing loop also covers the edge back to the start.
				if (Points[0].Latitude != Points[Points.Count - 1].Latitude || Points[0].Longitude != Points[Points.Count - 1].Longitude)
					Points.Add(new GeoPoint(Points[0].Latitude.Value, Points[0].Longitude.Value));
			}
			catch (Exception e)
			{
				throw new Exception("Bad coordinate.", e);
			}
		} 
		#endregion

		#region Private Methods
		private int isLeft(GeoPoint P0, GeoPoint P1, GeoPoint P2)
		{
			return ((P1.IntLongitude - P0.IntLongitude) * (P2.IntLatitude - P0.IntLatitude)
				- (P2.IntLongitude - P0.IntLongitude) * (P1.IntLatitude - P0.IntLatitude));
		} 
		#endregion

		#region Public Methods
		// Quick intersection test using bounding rectangle and Crossing number method
		public bool IsCoordinateInPoly(GeoPoint P)
		{
			// First do a bounding box comparison
			if (TopLeft.IsValid && BottomRight.IsValid)
			{
				if (P.IntLatitude > TopLeft.IntLatitude || P.IntLatitude < BottomRight.IntLatitude ||
					P.IntLongitude < TopLeft.IntLongitude || P.IntLongitude > BottomRight.IntLongitude)
					return false;
			}

			long vt, vtp, vpp, vppx, vppy, vtx, vty;

			bool isInside = false;
			vpp = Points[0].IntLongitude + 1800000;
			vppy = Points[0].IntLatitude + 900000;
			// Each step handles the edge from the previous vertex to the current one; the same
			// offsets shift the point and the vertices alike, so the comparisons are unchanged.
			for (var c = 1; c < Points.Count; c++)
			{
				vt = Points[c].IntLongitude + 1800000;
				vty = Points[c].IntLatitude + 900000;
				// Orders each edge's ends by longitude. A vertical edge can never fall inside the
				// strict-then-inclusive longitude range below, so it is never counted.
				if (vt > vpp)
				{
					vtp = vt;
					vtx = vty;
					vppx = vpp;
				}
				else
				{
					vtp = vpp;
					vtx = vppy;
					vppx = vt;
					vppy = vty;
				}
				// Toggles when the point's longitude falls in the edge's half-open range and the
				// edge passes below the point at that longitude. The half-open range keeps a
				// shared vertex from being counted twice, and an odd count means inside.
				if (vppx < P.IntLongitude + 1800000 && P.IntLongitude + 1800000 <= vtp
					&& ((P.IntLatitude + 900000 - vtx) * (vppx - vtp)) < ((vppy - vtx) * (P.IntLongitude + 1800000 - vtp)))
					isInside = !isInside;

				vpp = vt;
				vppy = vty;
			}
			return isInside;
		} 
		#endregion
	}
}
