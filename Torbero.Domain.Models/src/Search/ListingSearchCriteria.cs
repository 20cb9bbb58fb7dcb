/*
 * Carries the filters of a listing search on top of the inherited map bounds: price, size, bed,
 * bath, date and status ranges, property types, options and an optional polygon. Polygon,
 * PropTypes and Options are backed by private lists; their setters clear the list first and treat
 * null as empty. When no polygon was given, reading Polygon derives a rectangle from the bounds
 * and stores it, so that read changes the object. PropTypes and PropertyTypeEnums are two views of
 * one type list, one as names and one as enum values. ToString reads Polygon and so can trigger
 * that derivation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Torbero.Domain.Models.Geography;
using Torbero.Domain.Models.RealEstate;
using Torbero.Utility;

namespace Torbero.Domain.Models.Search
{
    public class ListingSearchCriteria : Bounds
    {
        private readonly List<string> _options = new List<string>();

        /// <summary>
        /// Not readonly because the PropertyTypeEnums setter swaps in a new list.
        /// </summary>
        private List<PropertyType> _propTypes = new List<PropertyType>();

        public bool Active { get; set; } = true;

        public decimal AcresFrom { get; set; }

        public decimal AcresTo { get; set; }

        public decimal Baths { get; set; }

        public int BedsFrom { get; set; }

        public int BedsTo { get; set; }

        public int DaysOnMarket { get; set; }

        public DateTime? DbAddTimeFrom { get; set; }

        public DateTime? DbAddTimeTo { get; set; }

        public bool Garage { get; set; }

        public short GarageOrParkingSpaces { get; set; }

        public string GreatSchoolsId { get; set; }

        public int ListingId { get; set; }

        public int[] Mls { get; set; } = new int[] { };

        public bool OffMarket { get; set; }

        public bool Pending { get; set; }

        [IgnoreDataMember]
        public bool PublicFacing { get; set; } = true;

        public string PlaceId { get; set; }

        public string PlaceName { get; set; }

        /// <summary>
        /// Only Polygon touches this list; it keeps whatever was set, or the rectangle derived on
        /// first read.
        /// </summary>
        private readonly List<string> _polygon = new List<string>();

        public IEnumerable<string> Polygon
        {
            get
            {
                // Derives only when nothing is stored and both corners are non-empty; once stored,
                // later changes to NorthEast or SouthWest no longer reach the polygon until the
                // setter clears it.
                if (_polygon.IsNullOrEmpty() && !NorthEast.IsEmpty() && !SouthWest.IsEmpty())
                {
                    // Writes the four corners as lat,lng pairs in the order NE.Lat/SW.Lng,
                    // NE.Lat/NE.Lng, SW.Lat/NE.Lng, SW.Lat/SW.Lng, as one comma string; NorthEast
                    // (40,-70) and SouthWest (39,-71) give "40,-71,40,-70,39,-70,39,-71".
                    var sb = new System.Text.StringBuilder();
                    sb.Append(NorthEast.Lat);
                    sb.Append(',');
                    sb.Append(SouthWest.Lng);
                    sb.Append(',');
                    sb.Append(NorthEast.Lat);
                    sb.Append(',');
                    sb.Append(NorthEast.Lng);
                    sb.Append(',');
                    sb.Append(SouthWest.Lat);
                    sb.Append(',');
                    sb.Append(NorthEast.Lng);
                    sb.Append(',');
                    sb.Append(SouthWest.Lat);
                    sb.Append(',');
                    sb.Append(SouthWest.Lng);
                    _polygon.Add(sb.ToString());
                }

                // Returns the backing list itself, not a copy.
                return _polygon;
            }
            set
            {
                _polygon.Clear();
                // A null value leaves the list empty, and the next read may derive a rectangle
                // from the bounds again.
                if (value == null)
                {
                    return;
                }

                _polygon.AddRange(value);
            }
        }

        public int PriceFrom { get; set; }

        public int PriceTo { get; set; } = Constants.SearchCriteria.MaxPrice;

        public int MaxResults { get; set; } = 500;

        public bool Sold { get; set; }

        public int SoldDays { get; set; } = 30;

        public int SqftFrom { get; set; }

        public int SqftTo { get; set; }

        public short YearBuilt { get; set; }

        public bool RestrictToPolygon { get; set; } = true;

        public bool IgnoreBounds { get; set; }

        public string[] PropTypes
        {
            get { return _propTypes.Select(type => type.ToString()).ToArray(); }
            set
            {
                _propTypes.Clear();
                // Null leaves the list empty rather than throwing.
                if (value == null)
                {
                    return;
                }

                foreach (var propType in value.ToList())
                {
                    PropertyType type;
                    // Names that fail to parse are dropped without error; a numeric string parses
                    // even if it matches no member, and duplicates are kept.
                    if (Enum.TryParse(propType, out type))
                    {
                        _propTypes.Add(type);
                    }
                }
            }
        }

        /// <summary>
        /// Hidden from serializers that honour IgnoreDataMember; PropTypes carries the same data as
        /// names.
        /// </summary>
        [IgnoreDataMember]
        public IEnumerable<PropertyType> PropertyTypeEnums
        {
            // Duplicates are removed here but not in PropTypes or PropertyTypesDesc, which read
            // the raw list.
            get { return _propTypes.Distinct(); }
            // Replaces the list with a copy of the sequence; a null value makes ToList throw
            // ArgumentNullException.
            set { _propTypes = value.ToList(); }
        }

        public string[] PropertyTypesDesc
        {
            get { return _propTypes.Select(type => type.EnumDescription()).ToArray(); }
        }

        /// <summary>
        ///     Miscellaneous options like ADA
        /// </summary>
        public string[] Options
        {
            // Returns a copy, so changing the returned array leaves the criteria unchanged.
            get { return _options.ToArray(); }
            set
            {
                if (_options.Equals(value))
                {
                    return;
                }

                _options.Clear();
                if (value == null)
                {
                    return;
                }

                // Copies the array's elements, so later edits to the caller's array do not reach
                // the criteria.
                _options.AddRange(value);
            }
        }

        public override string ToString()
        {
            var sb = new System.Text.StringBuilder();
            sb.AppendLine(base.ToString());
            sb.AppendLine(string.Format("{0}: {1}", nameof(AcresFrom), AcresFrom));
            sb.AppendLine(string.Format("{0}: {1}", nameof(AcresTo), AcresTo));
            sb.AppendLine(string.Format("{0}: {1}", nameof(Active), Active));
            sb.AppendLine(string.Format("{0}: {1}", nameof(Baths), Baths));
            sb.AppendLine(string.Format("{0}: {1}", nameof(BedsFrom), BedsFrom));
            sb.AppendLine(string.Format("{0}: {1}", nameof(BedsTo), BedsTo));
            sb.AppendLine(string.Format("{0}: {1}", nameof(DaysOnMarket), DaysOnMarket));
            sb.AppendLine(string.Format("{0}: {1}", nameof(DbAddTimeFrom), DbAddTimeFrom));
            sb.AppendLine(string.Format("{0}: {1}", nameof(DbAddTimeTo), DbAddTimeTo));
            sb.AppendLine(string.Format("{0}: {1}", nameof(Garage), Garage));
            sb.AppendLine(string.Format("{0}: {1}", nameof(GarageOrParkingSpaces), GarageOrParkingSpaces));
            sb.AppendLine("GreatSchoolsId: " + GreatSchoolsId);
            sb.AppendLine(string.Format("{0}: {1}", nameof(ListingId), ListingId));
            sb.AppendLine(string.Format("{0}: {1}", nameof(MaxResults), MaxResults));
            sb.AppendLine(string.Format("{0}: {1}", nameof(Mls), Mls));
            sb.AppendLine(string.Format("{0}: {1}", nameof(OffMarket), OffMarket));
            sb.AppendLine(string.Format("{0}: {1}", nameof(Pending), Pending));
            sb.AppendLine("PlaceId: " + PlaceId);
            sb.AppendLine("PlaceName: " + PlaceName);
            sb.AppendLine(string.Format("{0}: {1}", nameof(PriceFrom), PriceFrom));
            sb.AppendLine(string.Format("{0}: {1}", nameof(PriceTo), PriceTo));
            sb.AppendLine(string.Format("{0}: {1}", nameof(RestrictToPolygon), RestrictToPolygon));
            sb.AppendLine(string.Format("{0}: {1}", nameof(Sold), Sold));
            sb.AppendLine(string.Format("{0}: {1}", nameof(SoldDays), SoldDays));
            sb.AppendLine(string.Format("{0}: {1}", nameof(SqftFrom), SqftFrom));
            sb.AppendLine(string.Format("{0}: {1}", nameof(SqftTo), SqftTo));
            sb.AppendLine(string.Format("{0}: {1}", nameof(YearBuilt), YearBuilt));
            sb.AppendLine("Polygon: " + Polygon.ToCommaSeparatedValues());
            return sb.ToString();
        }
    }
}
