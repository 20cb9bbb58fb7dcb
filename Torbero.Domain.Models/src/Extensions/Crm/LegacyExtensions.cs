/*
 * Converts between string and Guid lists, separating parseable entries from the rest and removing
 * duplicates while keeping first-seen order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Torbero.Utility;

namespace Torbero.Domain.Models.Extensions.Crm
{
	public static class LegacyExtensions
	{
		/// <summary>
		/// Unparseable strings are skipped. Guid.TryParse accepts several formats in either case,
		/// so two spellings of one Guid collapse into a single entry.
		/// </summary>
		public static IEnumerable<Guid> ToGuidList(this IEnumerable<string> stringList)
		{
			var validList = stringList.ToListEmptyForNull();
			if (!validList.Any()) return Enumerable.Empty<Guid>();

			var guidList = new List<Guid>();
			foreach (var item in validList)
			{
				Guid value;
				if (Guid.TryParse(item, out value) && !guidList.Contains(value))
					guidList.Add(value);
			}
			return guidList;
		}

		/// <summary>
		/// Keeps exactly the strings that ToGuidList drops, removing duplicates by exact,
		/// case-sensitive match. For ["x", "x", a valid Guid] it returns ["x"].
		/// </summary>
		public static IEnumerable<string> ToNonGuidList(this IEnumerable<string> stringList)
		{
			var validList = stringList.ToListEmptyForNull();
			if (!validList.Any()) return Enumerable.Empty<string>();

			var nonGuidList = new List<string>();
			foreach (var item in validList)
			{
				Guid value;
				if (!Guid.TryParse(item, out value) && !nonGuidList.Contains(item))
					nonGuidList.Add(item);
			}
			return nonGuidList;
		}

		/// <summary>
		/// Guid.Empty entries are dropped; the rest are formatted with Guid.ToString(), the
		/// lowercase hyphenated form.
		/// </summary>
		public static IEnumerable<string> ToStringList(this IEnumerable<Guid> guidList)
		{
			var validList = guidList.ToListEmptyForNull();
			if (!validList.Any()) return Enumerable.Empty<string>();

			var stringList = new List<string>();
			foreach (var item in validList)
			{
				if (!Guid.Empty.Equals(item))
				{
					var value = item.ToString();
					if (!stringList.Contains(value))
						stringList.Add(value);
				}
			}
			return stringList;
		}
	}
}
