/*
 * Sums nullable action counts from seller report rows, maps dates to report week numbers and
 * regroups rows into per-site-host buckets. The summing methods flatten ReportEntries, optionally
 * filter by host, and add the non-null Actions, with a null or empty SiteHost counted as mobile
 * app traffic. Both ReportEntriesByType overloads rewrite SiteHost on the caller's own row
 * objects, merge rows that end up with the same host and DateTime, then group by host with a total
 * per group, so callers see their source rows changed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Torbero.Domain.Models.Api.Reports;

namespace Torbero.Domain.Models.SellerReport
{
	public static class Extensions
	{
		//..... among others, OFFICIAL START DATE is January 4, 2016
		public static DateTime FirstReportWeek { get; } = new DateTime(2016, 1, 4);
		//.....extension to return the week number 
		public static int ReportWeek(this DateTime date)
		{
			// The cast applies to TotalDays before the integer division, so partial days drop: the
			// start day gives 0/7+1 = 1, six days later 6/7+1 = 1, and seven days later 7/7+1 = 2.
			return (int) (date - FirstReportWeek).TotalDays/7 + 1;
		}

		public static int TotalViews(this IEnumerable<SellerReportEntry> entries)
		{
			// Rows whose ReportEntries is null are skipped, and Sum over int? ignores null
			// Actions, so a set with no counts yields 0.
			if (entries == null) throw new ArgumentException("entries");
			return
				entries.Where(x => x.ReportEntries != null)
						.SelectMany(x => x.ReportEntries)
						.Sum(x => x.Actions) ?? 0;
		}
		public static int TotalViews(this SellerReportActionEntry entry)
		{
		    if (entry == null) throw new ArgumentException("entry");
		    // A null ReportEntries here makes Where throw ArgumentNullException.
		    return entry.ReportEntries.Where(x => x.Actions.HasValue)
		        .Sum(x => x.Actions) ?? 0;
		}

		public static int TotalViewsForSiteHost(this IEnumerable<SellerReportEntry> entries, string siteHost)
		{
			if (entries == null) throw new ArgumentException("entries");
			// == is an ordinal, case-sensitive match, so hosts differing only in case are counted
			// separately.
			return
				entries.Where(x => x.ReportEntries != null)
					.SelectMany(x => x.ReportEntries)
					.Where(x => x.SiteHost == siteHost)
					.Sum(x => x.Actions) ?? 0;
		}

		public static int TotalViewsForSiteHost(this SellerReportActionEntry entry, string siteHost)
		{
		    if (entry == null) throw new ArgumentException("entry");
		    return
		        entry.ReportEntries.Where(x => x.Actions.HasValue)
		            .Where(x => x.SiteHost == siteHost)
		            .Sum(x => x.Actions) ?? 0;
		}

		public static int TotalViewsForMobileApp(this IEnumerable<SellerReportEntry> entries)
		{
			if (entries == null) throw new ArgumentException("entries");
			// Rows with a null or empty SiteHost are counted as mobile app views.
			return
				entries.Where(x => x.ReportEntries != null)
                    .SelectMany(x => x.ReportEntries)
                    .Where(x => string.IsNullOrEmpty(x.SiteHost))
                    .Sum(x => x.Actions) ?? 0;
		}
        public static int TotalViewsForMobileApp(this SellerReportActionEntry entry)
        {
            if (entry == null) throw new ArgumentException("entry");
            return
                entry.ReportEntries.Where(x => x.Actions.HasValue)
                    .Where(x => string.IsNullOrEmpty(x.SiteHost))
                    .Sum(x => x.Actions) ?? 0;
        }
		public static Tuple<DateTime, DateTime> DateRange(this IEnumerable<SellerReportEntry> entries)
		{
			if (entries == null) throw new ArgumentException("entries");
			var list = entries.Where(x => x.ReportEntries != null).SelectMany(x => x.ReportEntries).ToList();
			// Min and Max throw InvalidOperationException when no row exists, including when every
			// entry's ReportEntries is null.
			var fromDate = list.Min(x => x.DateTime);
			var toDate = list.Max(x => x.DateTime);
			return new Tuple<DateTime, DateTime>(fromDate, toDate);
		}

        public static SellerReportActionEntries ReportEntriesByType(this List<SellerReportActionEntry.ActionEntry> entry, IEnumerable<string> types, string defaultType = "Mobile Views")
        {
            if (entry == null) throw new ArgumentException("entry");

            var list = new List<SellerReportActionEntry.ActionEntry>();

            var typesList = types.ToList();

            foreach (var reportEntry in entry.Where(x => x.Actions.HasValue))
            {
                if (string.IsNullOrEmpty(reportEntry.SiteHost) && (reportEntry.Scope.Equals("ViewListing")))
                {
                    reportEntry.SiteHost = defaultType;
                }
                else
                {
                    Guid siteGuid;
                    if (!string.IsNullOrEmpty(reportEntry.SiteHost) && Guid.TryParse(reportEntry.SiteHost, out siteGuid) && (reportEntry.Scope.Equals("ViewListing")))
                    {
                        reportEntry.SiteHost = defaultType;
                    }
                    else if (!string.IsNullOrEmpty(reportEntry.SiteHost) && reportEntry.SiteHost.Equals("www.brokerage.example"))
                    {
                        reportEntry.SiteHost = "www.brokerage.example";
                    }
                    else if (!string.IsNullOrEmpty(reportEntry.SiteHost) && reportEntry.SiteHost.Contains("brokerage.example"))
                    {
                        reportEntry.SiteHost = "Associated Brokerage Sites";
                    }
                    else if (reportEntry.Scope.Equals("Create"))
                    {
                        reportEntry.SiteHost = "Favorites";
                    }
                }

                // Host matching is case-insensitive and DateTime must be equal; rows still without
                // a host, such as a hostless row whose Scope is neither "ViewListing" nor
                // "Create", never match and each stays its own row.
                var entry1 = list.FirstOrDefault(x => !string.IsNullOrEmpty(x.SiteHost) && x.SiteHost.Equals(reportEntry.SiteHost, StringComparison.OrdinalIgnoreCase) && x.DateTime.Equals(reportEntry.DateTime));

                if (entry1 != null)
                {
                    // Both counts are non-null, since inputs are filtered on HasValue and new rows
                    // copy a value. Example: a.brokerage.example with 3 and b.brokerage.example
                    // with 2 at one DateTime, both "ViewListing", become one "Associated Brokerage
                    // Sites" row with 5.
                    entry1.Actions = (entry1.Actions + reportEntry.Actions);
                }
                else
                {
                    // A new object is stored, so merging leaves the caller's Actions alone even
                    // though its SiteHost was already rewritten.
                    list.Add(new SellerReportActionEntry.ActionEntry()
                    {
                        Actions = reportEntry.Actions,
                        DateTime = reportEntry.DateTime,
                        Scope = "Listing View",
                        SiteHost = reportEntry.SiteHost
                    });
                }
            }

            // Sorting first keeps each group's rows in date order, and groups appear in order of
            // their earliest date.
            var groupedReportEntries =
                list.OrderBy(x => x.DateTime).GroupBy(x => x.SiteHost, x => x).ToList();

            var entries = new SellerReportActionEntries
            {
                Entries = new List<SellerReportActionEntries.SellerReportActionEntryType>()
            };
            foreach (var groupedEntry in groupedReportEntries)
            {
                    var entryType = new SellerReportActionEntries.SellerReportActionEntryType
                    {
                        SiteHost = groupedEntry.Key,
                        Entries = groupedEntry.ToList(),
                        TotalActions = groupedEntry.Where(x => x.Actions.HasValue).Sum(x => x.Actions ?? 0)
                    };
                    entries.Entries.Add(entryType);
            }

            return entries;
        }

		/// <summary>
		/// Keeps rows whose host is empty or listed in types (case-insensitive), or every row when
		/// types is empty; other hosts are renamed to defaultType and merged by host, Description
		/// and DateTime. Stored rows are the caller's objects, so both renaming and merged Actions
		/// change the input.
		/// </summary>
		public static SellerReportEntries ReportEntriesByType(this IEnumerable<SellerReportEntry> entries, IEnumerable<string> types, string defaultType = "Associated Brokerage Sites")
        {
			if (entries == null) throw new ArgumentException("entries");

			var list = new List<SellerReportEntry.ReportEntry>();

			var typesList = types.ToList();

		    foreach (var reportEntry in entries.Where(x => x.ReportEntries != null).SelectMany(x => x.ReportEntries))
		    {
                //.... if siteHost is empty or there are no types specified..
		        if (string.IsNullOrEmpty(reportEntry.SiteHost) || !typesList.Any())
		        {
		            list.Add(reportEntry);
		        }
                else if (typesList.Any(t => t.Equals(reportEntry.SiteHost, StringComparison.OrdinalIgnoreCase)))
		        {
		            list.Add(reportEntry);
		        }
		        else
		        {
		            reportEntry.SiteHost = defaultType;

		            // Only rows with the defaultType host can match, including rows kept above
		            // when types also lists defaultType; a null Description on a stored row makes
		            // Equals throw.
		            var entry = list.FirstOrDefault(x => !string.IsNullOrEmpty(x.SiteHost) && x.SiteHost.Equals(reportEntry.SiteHost, StringComparison.OrdinalIgnoreCase) && x.Description.Equals(reportEntry.Description, StringComparison.OrdinalIgnoreCase) && x.DateTime.Equals(reportEntry.DateTime));

		            if (entry != null)
		            {
		                entry.Actions = reportEntry.Actions.HasValue ? (entry.Actions ?? 0) + reportEntry.Actions : entry.Actions;
		            }
		            else
		            {
		                list.Add(reportEntry);
		            }
		        }
		    }
				
			// Groups and their rows follow input order; null and empty hosts form separate groups.
			var groupedReportEntries = list.GroupBy(x => x.SiteHost, x => x, (y, z) => new { SiteHost = y, Entries = z.ToList() }).ToList();

			var entries1 = new SellerReportEntries
			{
				Entries = new List<SellerReportEntries.SellerReportEntryType>()
			};
			foreach (var groupedEntry in groupedReportEntries)
			{
			    var entryType = new SellerReportEntries.SellerReportEntryType
			    {
			        SiteHost = groupedEntry.SiteHost,
			        Entries = groupedEntry.Entries,
			        TotalActions = groupedEntry.Entries.Where(x => x.Actions.HasValue).Sum(x => x.Actions ?? 0)
			    };
			    entries1.Entries.Add(entryType);
			}

			return entries1;
		}
	}
}
