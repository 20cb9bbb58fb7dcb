/*
 * Describes an owned list of contacts with its name, scope, type, optional contact count, bulk
 * selection criteria and search terms, and prints its key fields line by line.
 */
namespace Torbero.Domain.Models.Crm {
	using Torbero.Domain.Models.Contracts;
	using Torbero.Utility;
	using System;
	using System.Collections.Generic;
	using System.Text;

	public class List : OwnedResource<Guid, int>, IIdentifiable {
		/// <summary>
		/// Starts as an empty array, so ToString has no null to format unless a caller assigns one.
		/// </summary>
		public IEnumerable<SearchTerm> SearchTerms { get; set; } = new SearchTerm[0];

		/// <summary>
		/// Every list reports Contact's full type name as its ResourceTypeName.
		/// </summary>
		public List() {
			ResourceTypeName = typeof(Contact).FullName;
		}

		public string Name { get; set; }

		public ListScope Scope { get; set; }

		public long? ContactsCount { get; set; }

		public ListType Type { get; set; }

		public IList<BulkContacts> ContactsForList { get; set; }

		public override string ToString() {
			var builder = new StringBuilder();

			builder.AppendLine(base.ToString());
			builder.AppendLine($"{nameof(Id)}: {Id}");
			builder.AppendLine($"{nameof(Scope)}: {Scope}");
			builder.AppendLine($"{nameof(Type)}: {Type}");
			builder.AppendLine($"SearchTerms: {SearchTerms.ToCommaSeparatedValues()}");

			return builder.ToString();
		}

		public class SearchTerm {
			public int Id { get; set; }

			public string Term { get; set; }

			/// <summary>
			/// Prints only the object's type name; Id and Term are not included.
			/// </summary>
			public override string ToString() {
				var builder = new StringBuilder();

				builder.AppendLine(base.ToString());

				return builder.ToString();
			}
		}
	}
}
