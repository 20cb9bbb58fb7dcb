/*
 * A width and height pair that is compared field by field.
 */
using System;

namespace Torbero.Domain.Models.Geography
{
	public struct GeoSize
	{
		public float Width { get; set; }

		public float Height { get; set; }

		public static GeoSize Empty = new GeoSize
		{
			Height = 0,
			Width = 0
		};

		public bool Equals(GeoSize other)
		{
			return Height.Equals(other.Height) && Width.Equals(other.Width);
		}

		public override bool Equals(object obj)
		{
			if (obj == null) return false;
			return (obj is GeoSize) && Equals((GeoSize)obj);
		}

		public override int GetHashCode()
		{
			unchecked
			{
				// Multiplying by 397 before the XOR makes swapped sizes such as (1,2) and (2,1)
				// usually hash differently.
				return Height.GetHashCode() * 397 ^ Width.GetHashCode();
			}
		}

		/// <summary>
		/// Unlike Equals, this compares after Convert.ToDecimal, which throws OverflowException for
		/// NaN or infinity and keeps at most seven significant digits, so == and Equals can
		/// disagree.
		/// </summary>
		public static bool operator ==(GeoSize s1, GeoSize s2)
		{
			return Convert.ToDecimal(s1.Width) == Convert.ToDecimal(s2.Width)
				&& Convert.ToDecimal(s1.Height) == Convert.ToDecimal(s2.Height);
		}

		public static bool operator !=(GeoSize s1, GeoSize s2)
		{
			return !(s1 == s2);
		}

		public override string ToString()
		{
			return $"GeoSize {{ Width:{Width}, Height:{Height} }}";
		}
	}
}
