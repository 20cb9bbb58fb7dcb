/*
 * Wraps a domain ListingSearchCriteria, kept in Original, behind editable filter properties; each
 * filter setter writes through to Original and sets IsChanged. The PropertyTypes and ShowOnly
 * flags are held in private fields and mirrored into Original as string arrays, with the ShowOnly
 * names prefixed "Listing:". The constructor and Copy parse those strings back into flags. The
 * static tables give pickers their choices as Index, Amount and Label, where Index is the position
 * in the table.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORBERO.Mobile.Shared.Tools;
using Torbero.Domain.Models.Search;
using Newtonsoft.Json;

namespace TORBERO.Mobile.Shared.Models
{
    public class CompatSearchCriteria
    {
        /// <summary>
        /// Set by every filter setter below, but not by the AlsoShow flags. The parameterless
        /// constructor ends with it true, because it assigns its defaults through setters; the
        /// wrapping constructor sets it to false; Copy leaves it unchanged.
        /// </summary>
        public bool IsChanged { get; set; }
        #region Properties
        public bool Active
        {
            get => Original.Active;
            set
            {
                Original.Active = value;
                IsChanged = true;
            }
        }
        
        public bool Pending
        {
            get => Original.Pending;
            set
            {
                Original.Pending = value;
                IsChanged = true;
            }
        }
        
        public bool Sold
        {
            get => Original.Sold;
            set
            {
                Original.Sold = value;
                IsChanged = true;
            }
        }
        
        public int MinPrice
        {
            get => Original.PriceFrom;
            set
            {
                Original.PriceFrom = value;
                IsChanged = true;
            }
        }
        
        public int MaxPrice
        {
            get => Original.PriceTo;
            set
            {
                Original.PriceTo = value;
                IsChanged = true;
            }
        }
        
        public int Beds
        {
            get => Original.BedsFrom;
            set
            {
                Original.BedsFrom = value;
                IsChanged = true;
            }
        }
        
        public decimal Baths
        {
            get => Original.Baths;
            set
            {
                Original.Baths = value;
                IsChanged = true;
            }
        }
        
        public int SqFt
        {
            get => Original.SqftFrom;
            set
            {
                Original.SqftFrom = value;
                IsChanged = true;
            }
        }
        
        public decimal LotSize
        {
            get => Original.AcresFrom;
            set
            {
                Original.AcresFrom = value;
                IsChanged = true;
            }
        }
        
        public short ParkingSpaces
        {
            get => Original.GarageOrParkingSpaces;
            set
            {
                Original.GarageOrParkingSpaces = value;
                IsChanged = true;
            }
        }
        
        public bool GarageRequired
        {
            get => Original.Garage;
            set
            {
                Original.Garage = value;
                IsChanged = true;
            }
        }
        
        public short YearBuild
        {
            get => Original.YearBuilt;
            set
            {
                Original.YearBuilt = value;
                IsChanged = true;
            }
        }
        
        public int SoldRange
        {
            get => Original.SoldDays;
            set
            {
                Original.SoldDays = value;
                IsChanged = true;
            }
        }
        
        public int TimeOnMarket
        {
            get => Original.DaysOnMarket;
            set
            {
                Original.DaysOnMarket = value;
                IsChanged = true;
            }
        }

        public string PolygonPlaceName
        {
            get => Original.PlaceName;
            set
            {
                Original.PlaceName = value;
                IsChanged = true;
            }
        }

        /// <summary>
        /// True only after Polygon was last set to null, or after copying from such an instance;
        /// while true, the getter reports null.
        /// </summary>
        private bool isPolygonNull;

        public string[] Polygon
        {
            // Each read returns a new array, so changing the returned array does not change
            // Original.
            get => isPolygonNull ? null : Original.Polygon?.ToArray();
            set
            {
                Original.Polygon = value;
                isPolygonNull = value == null;
                IsChanged = true;
            }
        }
        
        private PropertyTypes _propertyTypes;
        
        public PropertyTypes PropertyTypes
        {
            get => _propertyTypes;
            set
            {
                _propertyTypes = value;
                // Stores the flag names in Original.PropTypes, from which the constructor and Copy
                // rebuild the flags.
                Original.PropTypes = value.GetFlagNames().ToArray();
                IsChanged = true;
            }
        }

        private ShowOnly _showOnly;
        
        public ShowOnly ShowOnly
        {
            get => _showOnly;
            set
            {
                _showOnly = value;
                // Each flag name becomes "Listing:" plus the name; parsing strips the prefix
                // again.
                Original.Options = ShowOnly.GetFlagNames().Select(o => "Listing:" + o).ToArray();
                IsChanged = true;
            }
        }

        /// <summary>
        /// Kept only on this wrapper, not in Original, and still compared by IsDefault.
        /// </summary>
        public bool AlsoShowTorberoOffices { get; set; }
        public bool AlsoShowSchools { get; set; }
        
        /// <summary>
        /// Builds a new instance on every read, so callers may change it freely.
        /// </summary>
        public static CompatSearchCriteria Default => new CompatSearchCriteria();

        internal ListingSearchCriteria Original { get; set; }
        #endregion

        #region Constructors

        public CompatSearchCriteria(ListingSearchCriteria criteria)
        {
            // A null argument wraps a new ListingSearchCriteria; PropTypes and Options must be
            // non-null for the loops below.
            Original = criteria ?? new ListingSearchCriteria();
            // Flags go into the fields rather than the properties, so Original's string arrays
            // stay as loaded and no setter marks a change.
            _propertyTypes = PropertyTypes.None;
            foreach (var propType in Original.PropTypes)
            {
                // TryParse also accepts numeric strings, so IsDefined keeps only values equal to a
                // declared member; unknown names are dropped without error.
                if (Enum.TryParse(propType, out PropertyTypes pt)
                    && Enum.IsDefined(typeof(PropertyTypes), pt))
                    _propertyTypes |= pt;
            }
            _showOnly = ShowOnly.None;
            foreach (var option in Original.Options)
            {
                // Replace removes the "Listing:" prefix written by the ShowOnly setter before
                // parsing.
                if (Enum.TryParse(option.Replace("Listing:", string.Empty), out ShowOnly so)
                    && Enum.IsDefined(typeof(ShowOnly), so))
                    _showOnly |= so;
            }
            // An empty polygon becomes null, so CompatSavedSearch.IsPolygon treats it as no
            // polygon.
            if (Original.Polygon != null && Original.Polygon.Count() == 0)
                Original.Polygon = null;
            IsChanged = false;
        }

        public CompatSearchCriteria()
        {
            // Defaults are active listings only, MinPrice 0, MaxPrice from the domain constant, a
            // 180 day sold range and every property type except Other. Because the setters run,
            // Original.PropTypes is filled and IsChanged ends true.
            Original = new ListingSearchCriteria();
            Active = true;
            Pending = false;
            Sold = false;
            MaxPrice = Torbero.Domain.Models.Constants.SearchCriteria.MaxPrice;
            SoldRange = 180;
            PropertyTypes = PropertyTypes.None.AllFlags().ClearFlag(PropertyTypes.Other);
        }
        #endregion

        /// <summary>
        /// The JSON round trip gives this instance its own criteria object, so later edits to
        /// either instance do not affect the other. The flags are then parsed from the copied
        /// strings as in the constructor. criteria must not be null.
        /// </summary>
        public void Copy(CompatSearchCriteria criteria)
        {
            var compatCriteria = JsonConvert.DeserializeObject<CompatSearchCriteria>(JsonConvert.SerializeObject(criteria));
            Original = compatCriteria.Original;
            isPolygonNull = compatCriteria.isPolygonNull;
            _propertyTypes = PropertyTypes.None;
            foreach (var propType in Original.PropTypes)
            {
                if (Enum.TryParse(propType, out PropertyTypes pt)
                    && Enum.IsDefined(typeof(PropertyTypes), pt))
                    _propertyTypes |= pt;
            }
            _showOnly = ShowOnly.None;
            foreach (var option in Original.Options)
            {
                if (Enum.TryParse(option.Replace("Listing:", string.Empty), out ShowOnly so)
                    && Enum.IsDefined(typeof(ShowOnly), so))
                    _showOnly |= so;
            }
        }

        /// <summary>
        /// Compares every filter and both AlsoShow flags with a fresh default instance. Polygon and
        /// PolygonPlaceName are not compared, so a drawn area alone leaves the criteria default.
        /// </summary>
        public bool IsDefault()
        {
            var defaultCriteria = Default;
            return (defaultCriteria.SoldRange == SoldRange || defaultCriteria.Sold == false)
               && defaultCriteria.Active == Active
               && defaultCriteria.Pending == Pending
               && defaultCriteria.Sold == Sold
               && defaultCriteria.MinPrice == MinPrice
               && defaultCriteria.MaxPrice == MaxPrice
               && defaultCriteria.Beds == Beds
               && defaultCriteria.Baths == Baths
               && defaultCriteria.SqFt == SqFt
               && defaultCriteria.LotSize == LotSize
               && defaultCriteria.ParkingSpaces == ParkingSpaces
               && defaultCriteria.GarageRequired == GarageRequired
               && defaultCriteria.YearBuild == YearBuild
               && defaultCriteria.TimeOnMarket == TimeOnMarket
               && defaultCriteria.PropertyTypes == PropertyTypes
               && defaultCriteria.ShowOnly == ShowOnly
               && defaultCriteria.AlsoShowTorberoOffices == AlsoShowTorberoOffices
               && defaultCriteria.AlsoShowSchools == AlsoShowSchools;
        }

        /// <summary>
        /// Lazy, and includes to when the steps land on it: CreateRange(30, 180, 30) yields 30, 60,
        /// 90, 120, 150, 180. A from greater than to yields nothing, and step must be positive for
        /// the loop to end.
        /// </summary>
        public static IEnumerable<int> CreateRange(int from, int to, int step)
        {
            for (var i = from; i <= to; i += step)
            {
                yield return i;
            }
        }

        /// <summary>
        /// Static initializers run in textual order, so this must stay above the tables that read
        /// it. Bands run from 25,000 to 75,000 with group separators, then 80K to 950K, then
        /// millions formatted with 0.##, so 1,250,000 gives "1.25M" and 1,000,000 gives "1M". A
        /// fixed 30M entry comes last.
        /// </summary>
        private static IEnumerable<(int amount, string label)> PriceValues { get; } =
            new IEnumerable<(int, string)>[]
                {
                    CreateRange(25000, 75000, 25000).Select(p => (p, $"{p:n0}")),
                    CreateRange(80000, 400000, 10000).Select(p => (p, $"{p / 1000}K")),
                    CreateRange(425000, 500000, 25000).Select(p => (p, $"{p / 1000}K")),
                    CreateRange(550000, 950000, 50000).Select(p => (p, $"{p / 1000}K")),
                    CreateRange(1000000, 4000000, 250000).Select(p => (p, $"{((decimal) p)/1000000:0.##}M")),
                    CreateRange(4500000, 10000000, 500000).Select(p => (p, $"{((decimal) p)/1000000:0.##}M")),
                    CreateRange(11000000, 20000000, 1000000).Select(p => (p, $"{((decimal) p)/1000000:0.##}M"))
                }
                .SelectMany(x => x)
                .Append((30000000, "30M"));

        /// <summary>
        /// Puts amount 0, labelled "No Min", at index 0, so each price sits one position later than
        /// in PriceValues.
        /// </summary>
        public static (int Index, int Amount, string Label)[] PriceMinValues { get; } =
            PriceValues
                .Prepend((0, "No Min"))
                .Select((x, i) => (i, x.Item1, x.Item2))
                .ToArray();

        /// <summary>
        /// The same prices, with amount 0 labelled "No Max" at index 0.
        /// </summary>
        public static (int Index, int Amount, string Label)[] PriceMaxValues { get; } =
            PriceValues
                .Prepend((0, "No Max"))
                .Select((x, i) => (i, x.Item1, x.Item2))
                .ToArray();

        /// <summary>
        /// Index equals the bed count, from 0 "Any" through 6 "6+".
        /// </summary>
        public static (int Index, int Amount, string Label)[] BedValues { get; } =
            Enumerable.Range(1, 6)
                .Select(i => (i, $"{i}+"))
                .Prepend((0, "Any"))
                .Select((x, i) => (i, x.Item1, x.Item2))
                .ToArray();

        /// <summary>
        /// Steps go 1, 1.5, 1.75, 2 and so on up to 4.75, then 5, for 14 entries with "Any" at
        /// index 0. Labels use the decimal text, so 1.5m shows "1.5+".
        /// </summary>
        public static (int Index, decimal Amount, string Label)[] BathValues { get; } =
            Enumerable.Range(1, 4)
                .SelectMany(d => new decimal[] { d, d + .5m, d + .75m })
                .Append(5)
                .Select(d => (d, $"{d}+"))
                .Prepend((decimal.Zero, "Any"))
                .Select((x, i) => (i, x.Item1, x.Item2))
                .ToArray();

        /// <summary>
        /// Runs 500 to 7,500 in steps of 500, then 10,000, 15,000 and 20,000; n0 adds group
        /// separators, as in "7,500+".
        /// </summary>
        public static (int Index, int Amount, string Label)[] SqFtValues { get; } =
            new[] { CreateRange(500, 7500, 500), CreateRange(10000, 20000, 5000) }
                .SelectMany(x => x)
                .Select(i => (i, $"{i:n0}+"))
                .Prepend((0, "Any"))
                .Select((x, i) => (i, x.Item1, x.Item2))
                .ToArray();

        /// <summary>
        /// Amounts are cast to short to match ParkingSpaces.
        /// </summary>
        public static (int Index, short Amount, string Label)[] ParkingSpaceValues { get; } =
            Enumerable.Range(1, 5)
                .Select(i => ((short)i, $"{i}+"))
                .Prepend(((short)0, "Any"))
                .Select((x, i) => (i, x.Item1, x.Item2))
                .ToArray();

        /// <summary>
        /// Computed once, when the type is first used, from 1900 through the current local year,
        /// with "Any" at 0 first.
        /// </summary>
        public static (int Index, short Amount, string Label)[] YearBuiltValues { get; } =
            CreateRange(1900, DateTime.Now.Year, 1)
                .Select(y => ((short)y, $"{y}"))
                .Prepend(((short)0, "Any"))
                .Select((x, i) => (i, x.Item1, x.Item2))
                .ToArray();

        /// <summary>
        /// Fractions of an acre, then 1 to 5, 10 and 20, for 12 entries; index 0 is 0 "No Min".
        /// </summary>
        public static (int Index, decimal Amount, string Label)[] LotSizeValues { get; } =
            new[] { (0.000m, "No Min"), (.125m, "1/8"), (.25m, "1/4"), (.5m, "1/2"), (.75m, "3/4") }
                .Concat(
                    Enumerable.Range(1, 5).Concat(new[] { 10, 20 })
                        .Select(i => ((decimal) i, $"{i}"))
                )
                .Select((x, i) => (i, x.Item1, x.Item2))
                .ToArray();

        /// <summary>
        /// Amounts are days, indexed 0 to 7 in the order listed.
        /// </summary>
        public static (int Index, int Amount, string Label)[] TimeOnMarketValues { get; } =
            new[] {
                (0, "All Time Frames"),
                (1, "< 1 day"), (3, "< 3 days"), (7, "< 1 week"), (14, "< 2 weeks"),
                (30, "< 30 days"), (60, "< 60 days"), (90, "< 90 days")
            }
            .Select((x, i) => (i, x.Item1, x.Item2))
            .ToArray();

        /// <summary>
        /// Six entries from 30 to 180 days with no zero entry, so index 0 is 30 and the default
        /// SoldRange of 180 is index 5.
        /// </summary>
        public static (int Index, int Amount, string Label)[] SoldRangeValues { get; } =
            CreateRange(30, 180, 30).Select(d => (d, $"< {d} days"))
                .Select((x, i) => (i, x.Item1, x.Item2))
                .ToArray();
        
    }
}
