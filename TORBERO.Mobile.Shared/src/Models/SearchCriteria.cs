/*
 * Holds the app's listing filter and converts it to and from the domain ListingSearchCriteria. The
 * parameterless constructor sets the baseline: active only, the domain maximum price, a 180-day
 * sold range, and property types from AllFlags with Other cleared. Default hands out a fresh copy
 * of that baseline, and IsDefault compares the current fields against it. Conversion renames
 * fields and rebuilds flag enums from name strings, then writes them back as names, stripping or
 * adding a "Listing:" prefix on options. Static tables supply picker choices as (index, value,
 * display) triples whose index equals the array position.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Torbero.Domain.Models.Search;

namespace TORBERO.Mobile.Shared.Models
{
    public class SearchCriteria
    {
        public bool Active { get; set; }
        public bool Pending { get; set; }
        public bool Sold { get; set; }
        public int MinPrice { get; set; }
        public int MaxPrice { get; set; }
        public int Beds { get; set; }
        public decimal Baths { get; set; }
        public int SqFt { get; set; }
        public decimal LotSize { get; set; }
        public short ParkingSpaces { get; set; }
        public bool GarageRequired { get; set; }
        public short YearBuild { get; set; }
        public int SoldRange { get; set; }
        public int TimeOnMarket { get; set; }
        public PropertyTypes PropertyTypes { get; set; }
        public ShowOnly ShowOnly { get; set; }
        public bool AlsoShowTorberoOffices { get; set; }
        public bool AlsoShowSchools { get; set; }
        public string PolygonPlaceName { get; set; }
        public string[] Polygon { get; set; }

        /// <summary>
        /// Each access builds a new instance, so a caller can change it without touching any other.
        /// </summary>
        public static SearchCriteria Default => new SearchCriteria();

        /// <summary>
        /// Copies domain criteria field by field under different names (PriceFrom to MinPrice,
        /// AcresFrom to LotSize, SoldDays to SoldRange), with values passed through unchanged.
        /// </summary>
        public SearchCriteria(ListingSearchCriteria criteria)
        {
            Active = criteria.Active;
            Pending = criteria.Pending;
            Sold = criteria.Sold;
            MinPrice = criteria.PriceFrom;
            MaxPrice = criteria.PriceTo;
            Beds = criteria.BedsFrom;
            Baths = criteria.Baths;
            SqFt = criteria.SqftFrom;
            LotSize = criteria.AcresFrom;
            ParkingSpaces = criteria.GarageOrParkingSpaces;
            GarageRequired = criteria.Garage;
            YearBuild = criteria.YearBuilt;
            SoldRange = criteria.SoldDays;
            TimeOnMarket = criteria.DaysOnMarket;
            PolygonPlaceName = criteria.PlaceName;
            // A null polygon stays null; otherwise the points are copied into a new array.
            Polygon = criteria.Polygon?.ToArray();

            // Starts with no flags, so an empty PropTypes list yields no property types, unlike
            // the parameterless constructor's baseline.
            PropertyTypes = default;
            foreach (var propType in criteria.PropTypes)
            {
                // Names that don't parse are skipped, and IsDefined also drops parsed values that
                // match no declared member, such as a numeric string or comma list forming a
                // combination.
                if (Enum.TryParse(propType, out PropertyTypes type)
                    && Enum.IsDefined(typeof(PropertyTypes), type))
                {
                    PropertyTypes |= type;
                }
            }

            ShowOnly = ShowOnly.None;
            foreach (var option in criteria.Options)
            {
                // The "Listing:" prefix is removed before parsing, and ToListingSearchCriteria
                // adds it back.
                if (Enum.TryParse(option.Replace("Listing:", string.Empty), out ShowOnly opt)
                    && Enum.IsDefined(typeof(ShowOnly), opt))
                {
                    ShowOnly |= opt;
                }
            }
        }

        /// <summary>
        /// Fields not set here keep zero, false or null, which lines up with the 0 "No Min" and
        /// "Any" entries in the tables below.
        /// </summary>
        public SearchCriteria()
        {
            Active = true;
            Pending = false;
            Sold = false;
            MaxPrice = Torbero.Domain.Models.Constants.SearchCriteria.MaxPrice;
            SoldRange = 180;
            PropertyTypes = default(PropertyTypes).AllFlags().ClearFlag(PropertyTypes.Other);
        }

        public bool IsDefault()
        {
            // Polygon and PolygonPlaceName are not compared, so criteria that differ only in the
            // drawn area still count as default.
            var defaultResults = Default;
            if((defaultResults.SoldRange == SoldRange || !defaultResults.Sold)
                && defaultResults.Active == Active
                && defaultResults.Pending == Pending
                && defaultResults.Sold == Sold
                && defaultResults.MinPrice == MinPrice
                && defaultResults.MaxPrice == MaxPrice
                && defaultResults.Beds == Beds
                && defaultResults.Baths == Baths
                && defaultResults.SqFt == SqFt
                && defaultResults.LotSize == LotSize
                && defaultResults.ParkingSpaces == ParkingSpaces
                && defaultResults.GarageRequired == GarageRequired
                && defaultResults.YearBuild == YearBuild
                && defaultResults.TimeOnMarket == TimeOnMarket
                && defaultResults.PropertyTypes == PropertyTypes
                && defaultResults.ShowOnly == ShowOnly
                && defaultResults.AlsoShowTorberoOffices == AlsoShowTorberoOffices
                && defaultResults.AlsoShowSchools == AlsoShowSchools
            ) return true;
            return false;
        }

        /// <summary>
        /// PolygonPlaceName goes back unchanged, and Polygon is passed as the same array reference
        /// rather than a copy.
        /// </summary>
        public ListingSearchCriteria ToListingSearchCriteria() => new ListingSearchCriteria
        {
            Active = Active,
            Pending = Pending,
            Sold = Sold,
            PriceFrom = MinPrice,
            PriceTo = MaxPrice,
            BedsFrom = Beds,
            Baths = Baths,
            SqftFrom = SqFt,
            AcresFrom = LotSize,
            GarageOrParkingSpaces = ParkingSpaces,
            Garage = GarageRequired,
            YearBuilt = YearBuild,
            SoldDays = SoldRange,
            DaysOnMarket = TimeOnMarket,
            PropTypes = PropertyTypes.GetFlagNames().ToArray(),
            Options = ShowOnly.GetFlagNames().Select(o => "Listing:" + o).ToArray(),
            PlaceName = PolygonPlaceName,
            Polygon = Polygon
        };

        /// <summary>
        /// Yields from, from+step and so on, up to and including to when it lands on a step; from
        /// &gt; to gives nothing, and a zero step never ends. E.g. (30, 180, 30) gives 30, 60, 90,
        /// 120, 150, 180.
        /// </summary>
        public static IEnumerable<int> CreateRange(int from, int to, int step)
        {
            for (int i = from; i <= to; i += step)
                yield return i;
        }

        /// <summary>
        /// Static initializers run in declaration order, so this must stay above the price tables
        /// that read it. Sample displays: 25000 as 25,000 (culture-dependent), 90000 as 90K,
        /// 1250000 as 1.25M, 4500000 as 4.5M, and a final 30M.
        /// </summary>
        private static IEnumerable<(int value, string display)> PriceValues { get; } =
            new[] {
                CreateRange(25000, 75000, 25000).Select(p => (p, $"{p:n0}")),
                CreateRange(80000, 400000, 10000).Select(p => (p, $"{p/1000}K")),
                CreateRange(425000, 500000, 25000).Select(p => (p, $"{p/1000}K")),
                CreateRange(550000, 950000, 50000).Select(p => (p, $"{p/1000}K")),
                CreateRange(1000000, 4000000, 250000).Select(p => (p, $"{(decimal)p/1000000:0.##}M")),
                CreateRange(4500000, 10000000, 500000).Select(p => (p, $"{(decimal)p/1000000:0.##}M")),
                CreateRange(11000000, 20000000, 1000000).Select(p => (p, $"{(decimal)p/1000000:0.##}M")),
            }.SelectMany(x => x).Append((30000000, "30M"));

        /// <summary>
        /// Entry 0 is (0, "No Min"), and each index equals its array position, so a picker's
        /// selected index reads the entry directly.
        /// </summary>
        public static (int index, int value, string display)[] PriceMinValues { get; } =
            PriceValues.Prepend((0, "No Min")).Select((x, i) => (i, x.Item1, x.Item2)).ToArray();

        /// <summary>
        /// Same values as the min table with "No Max" at index 0, so both pickers share indexes.
        /// </summary>
        public static (int index, int value, string display)[] PriceMaxValues { get; } =
            PriceValues.Prepend((0, "No Max")).Select((x,i) => (i, x.Item1, x.Item2)).ToArray();

        /// <summary>
        /// Any, then 1+ through 6+, so index and value coincide here.
        /// </summary>
        public static (int index, int value, string display)[] BedValues { get; } =
            Enumerable.Range(1, 6).Select(i => (i, $"{i}+")).Prepend((0, "Any")).Select((x, i) => (i, x.Item1, x.Item2)).ToArray();

        /// <summary>
        /// For each whole number d from 1 to 4 it adds d, d.5 and d.75, then 5: 13 values plus Any.
        /// E.g. index 2 is 1.5, shown as "1.5+".
        /// </summary>
        public static (int index, decimal value, string display)[] BathValues { get; } =
            Enumerable.Range(1, 4).SelectMany(d => new[] {
                (decimal)d,
                d + (decimal).5,
                d + (decimal).75
            }).Append(5).Select(d => (d, $"{d}+")).Prepend((0, "Any")).Select((x,i) => (i, x.Item1, x.Item2)).ToArray();

        /// <summary>
        /// 500 to 7,500 in steps of 500, then 10,000, 15,000 and 20,000, each shown with a plus
        /// sign.
        /// </summary>
        public static (int index, int value, string display)[] SqFtValues { get; } =
            new[] {
                CreateRange(500, 7500, 500),
                CreateRange(10000, 20000, 5000)
            }.SelectMany(x => x).Select(i => (i, $"{i:n0}+")).Prepend((0, "Any")).Select((x,i) => (i, x.Item1, x.Item2)).ToArray();

        public static (int index, short value, string display)[] ParkingSpaceValues { get; } =
            Enumerable.Range(1, 5).Select(i => ((short)i, $"{i}+")).Prepend(((short)0, "Any")).Select((x,i) => (i, x.Item1, x.Item2)).ToArray();

        /// <summary>
        /// Built once when the type initializes, so the last entry is the year at that moment and
        /// does not advance while the process runs.
        /// </summary>
        public static (int index, short value, string display)[] YearBuiltValues { get; } =
            CreateRange(1900, DateTime.Now.Year, 1).Select(y => ((short)y, $"{y}")).Prepend(((short)0, "Any")).Select((x,i) => (i, x.Item1, x.Item2)).ToArray();

        /// <summary>
        /// Indexes 0 to 4 hold 0 and the fractions 1/8 to 3/4; indexes 5 to 11 hold 1 to 5, then 10
        /// and 20.
        /// </summary>
        public static (int index, decimal value, string display)[] LotSizeValues { get; } =
            new[] { ((decimal)0, "No Min"), ((decimal)0.125, "1/8"), ((decimal)0.25, "1/4"), ((decimal)0.5, "1/2"), ((decimal)0.75, "3/4") }
            .Concat(Enumerable.Range(1, 5).Concat(new[] { 10, 20 }).Select(i => ((decimal)i, $"{i}")))
            .Select((x,i) => (i, x.Item1, x.Item2)).ToArray();

        /// <summary>
        /// 0 means no day limit; the other values are day counts shown as "less than" labels.
        /// </summary>
        public static (int index, int value, string display)[] TimeOnMarketValues { get; } =
            new[] {
                (0, "All Time Frames"),
                (1, "< 1 day"),
                (3, "< 3 days"),
                (7, "< 1 week"),
                (14, "< 2 weeks"),
                (30, "< 30 days"),
                (60, "< 60 days"),
                (90, "< 90 days"),
            }.Select((x,i) => (i, x.Item1, x.Item2)).ToArray();

        /// <summary>
        /// Six entries, 30 to 180 days, with no Any option; the constructor's default of 180 sits
        /// at index 5.
        /// </summary>
        public static (int index, int value, string display)[] SoldRangeValues { get; } =
            CreateRange(30, 180, 30).Select(d => (d, $"< {d} days")).Select((x,i) => (i, x.Item1, x.Item2)).ToArray();
    }
}
