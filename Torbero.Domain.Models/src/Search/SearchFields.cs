/*
 * Collects the string constants the search code shares. These are prefixed criterion keys such as
 * "Listing:Price", database column names and SQL fragments, and tokens for comparison, ordering
 * and AND/OR joining. Keys and column names live in separate nested classes, so a pair can share a
 * member name but not a value. For example, Listing.LivingArea is "Listing:LivingArea" while
 * ListingColumns.LivingArea is "Sqft". StatementSegment pairs one SQL fragment with the set
 * operator that joins it to the others.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Torbero.Domain.Models.Search
{
    [DataContract]
    public class SearchFields
    {
        public SearchFields()
        {
        }

        /// <summary>
        /// Static list of listing and index keys. It holds three of the four status keys and
        /// includes neither ListingId nor Status.OffMarket. Because every entry is a const, filling
        /// it does not depend on the order in which fields are declared.
        /// </summary>
        public static IEnumerable<string> ListingValues = new string[]
        {
            Listing.Acres,
            Listing.BankOwned,
            Listing.Bathrooms,
            Listing.Bedrooms,
            Listing.CumulativeDaysOnMarket,
            Listing.DbAddTime,
            Listing.Garage,
            Listing.GarageOrParkingSpaces,
            Listing.ListDate,
            Listing.ListPrice,
            Listing.LivingArea,
            Listing.Mls,
            Listing.OpenHouse,
            Listing.Price,
            Listing.PropertyType,
            Listing.ShortSale,
            Listing.SoldDays,
            Listing.Stories,
            Listing.View,
            Listing.Waterfront,
            Listing.YearBuilt,
            Listing.Status.Active,
            Listing.Status.Pending,
            Listing.Status.Sold,
            Index.IndexAddTime,
        };

        /// <summary>
        /// Common search criteria
        /// </summary>
        public class Common
        {
            /// <summary>
            /// Keys prefixed "Common:" for criteria that are not about a listing field.
            /// </summary>
            public const string UserId = "Common:UserId";

            public const string MaxResults = "Common:MaxResults";

            public const string IncludeOffice = "Common:IncludeOffice";
        }

        /// <summary>
        /// SQL Search Functions
        /// </summary>
        public class ComparisonOperators
        {
            /// <summary>
            /// SQL text for each comparison. The member names match the EvaluationType values that
            /// SearchCriterion evaluates, with Between and InCollection written as the BETWEEN and
            /// IN keywords.
            /// </summary>
            public const string Equals = "=";

            public const string LessThanOrEquals = "<=";

            public const string GreaterThanOrEquals = ">=";

            public const string Between = "BETWEEN";

            public const string InCollection = "IN";
        }

        /// <summary>
        /// Geospatial-based search criteria
        /// </summary>
        public class GeoSpatial
        {
            /// <summary>
            /// Geospatial keys use a "GeoSpatial:" prefix, and area shapes sit one level deeper
            /// under "GeoSpatial:Area:".
            /// </summary>
            public const string CenterPoint = "GeoSpatial:CenterPoint";

            /// <summary>
            /// Geospatial area criteria
            /// </summary>
            public class Area
            {
                public const string Rectangle = "GeoSpatial:Area:Rectangle";

                public const string Polygon = "GeoSpatial:Area:Polygon";

                public const string Radius = "GeoSpatial:Area:Radius";
            }
        }

        /// <summary>
        /// Mls Index search criteria
        /// </summary>
        public class Index
        {
            public const string IndexAddTime = "Index:IndexAddTime";
        }

        /// <summary>
        /// Mls Listing search criteria
        /// </summary>
        public class Listing
        {
            /// <summary>
            /// Listing keys are "Listing:" plus a name, but the text does not always equal the
            /// member name. CumulativeDaysOnMarket, for instance, is "Listing:CDOM", so comparisons
            /// should use these constants rather than retyped text.
            /// </summary>
            public const string ListingId = "Listing:ListingId";

            public const string Acres = "Listing:Acres";

            public const string BankOwned = "Listing:BankedOwned";
            public const string Bathrooms = "Listing:Bathrooms";
            public const string Bedrooms = "Listing:Bedrooms";
            public const string CumulativeDaysOnMarket = "Listing:CDOM";
            public const string DbAddTime = "Listing:DbAddTime";
            public const string Garage = "Listing:Garage";

            public const string GarageOrParkingSpaces = "Listing:GarageOrParkingSpaces";
            public const string ListDate = "Listing:ListDate";
            public const string ListPrice = "Listing:ListPrice";
            public const string LivingArea = "Listing:LivingArea";
            public const string Mls = "Listing:Mls";
            public const string OpenHouse = "Listing:OpenHouse";
            public const string Price = "Listing:Price";

            public const string PropertyType = "Listing:PropertyType";

            public const string SoldDays = "Listing:SoldDays";
            public const string ShortSale = "Listing:ShortSale";
            public const string Stories = "Listing:Stories";
            public const string View = "Listing:View";
            public const string Waterfront = "Listing:Waterfront";
            public const string YearBuilt = "Listing:YearBuilt";

            /// <summary>
            /// All four status keys, including OffMarket, which ListingValues leaves out.
            /// </summary>
            public static IEnumerable<string> StatusValues = new string[]
            {
                Status.Active,
                Status.Pending,
                Status.OffMarket,
                Status.Sold,
            };

            public class Status
            {
                /// <summary>
                /// Status keys nest one level deeper under "Listing:Status:".
                /// </summary>
                public const string Active = "Listing:Status:Active";
                public const string OffMarket = "Listing:Status:OffMarket";
                public const string Pending = "Listing:Status:Pending";
                public const string Sold = "Listing:Status:Sold";
            }
        }

        /// <summary>
        /// Mls Listing columns in database
        /// </summary>
        public class ListingColumns
        {
            /// <summary>
            /// Column names as they appear in database text. Several differ from their key names:
            /// Bathrooms is "Baths", View is "HasView" and PropertyType is "PropCategoryId".
            /// </summary>
            public const string IndexAddTime = "IndexAddTime";

            public const string MaxResults = "MaxResults";

            public const string Rectangle = "Rectangle";
            public const string Polygon = "Polygon";

            public const string Id = "Id";

            public const string ListingId = "ListingId";
            public const string View = "HasView";
            public const string Waterfront = "IsWaterfront";
            public const string BankOwned = "BankOwned";

            /// <summary>
            /// Acreage field in database
            /// </summary>
            public const string Acres = "Acreage";
            public const string LotSize = "LotSize";
            /// <summary>
            /// A multiplier stored as text. By its name it scales an acre figure to the LotSize
            /// scale, for example 2 × 43560 = 87120.
            /// </summary>
            public const string AcresToLotSizeConstant = "43560";

            public const string Bathrooms = "Baths";

            public const string Bedrooms = "Beds";
            public const string DbAddTime = "DbAddTime";
            public const string Garage = "Garage";
            /// <summary>
            /// Same text as GarageSpaces below, so both names refer to one column.
            /// </summary>
            public const string GarageOrParkingSpaces = "GarageSpaces";

            public const string GarageSpaces = "GarageSpaces";

            public const string ParkingSpaces = "ParkingSpaces";

            public const string ListDate = "ListDate";
            public const string ListPrice = "ListPrice";
            public const string ClosePrice = "ClosePrice";
            public const string LivingArea = "Sqft";
            public const string Mls = "MLS";
            public const string OpenHouse = "OpenHouse";
            public const string Price = "Price";
            public const string PropertyType = "PropCategoryId";
            public const string ShortSale = "ShortSale";
            public const string Stories = "Stories";

            public const string YearBuilt = "YearBuilt";

            public const string Zip = "Zip";
            public const string CumulativeDaysOnMarket = "CumulativeDaysOnMarket";
            /// <summary>
            /// An SQL expression rather than a column. DATEDIFF(CURDATE(), CloseDate) gives the
            /// days since closing, for example 10 for a listing closed ten days ago, and NULL when
            /// CloseDate is NULL.
            /// </summary>
            public const string SoldDays = "DATEDIFF(CURDATE(),CloseDate)";
            /// <summary>
            /// Condition for listings with no close date, where the SoldDays expression has no
            /// value.
            /// </summary>
            public const string SoldDaysIsNull = "CloseDate IS NULL";
            public const string ShowMap = "ShowMap";

            public const string Idx = "IDX";
            public const string DisplayState = "DisplayState";
            public const string GeogLocation = "GeogLocation";
            public const string CloseDate = "CloseDate";
            public const string GalleryVisibility = "GalleryVisibility";
            public class Status
            {
                /// <summary>
                /// Status is held under one of two column names. The values below are the stored
                /// text, so OffMarket is "Off Market" with a space, unlike the key
                /// Listing.Status.OffMarket.
                /// </summary>
                public const string ColumnName = "StatusCategoryName";
                public const string ColumnNameView = "StatusName";
                public const string Active = "Active";
                public const string OffMarket = "Off Market";
                public const string Pending = "Pending";
                public const string Sold = "Sold";
            }
        }

        /// <summary>
        /// Mls Listing Statement Segments in database
        /// </summary>
        public class ListingStatements
        {
            /// <summary>
            /// Ready-made MySQL conditions that keep ListDate, or CloseDate for the sold variant,
            /// within the last six months by subtracting a six-month interval from today.
            /// </summary>
            public const string SixMonthHorizon = "ListDate > DATE_ADD(CURRENT_DATE(), INTERVAL -6 Month)";
            public const string SixSoldMonthHorizon = "CloseDate > DATE_ADD(CURRENT_DATE(), INTERVAL -6 Month)";
        }

        /// <summary>
        /// SQL Location Id, Name and Geosearch
        /// </summary>
        public class Location
        {
            /// <summary>
            /// Plain names with no prefix, unlike the criterion keys.
            /// </summary>
            public const string PlaceId = "PlaceId";
            public const string PlaceName = "PlaceName";
            public const string IgnoreBounds = "IgnoreBounds";
        }

        /// <summary>
        /// Mls Office search criteria
        /// </summary>
        public class Office
        {
            /// <summary>
            /// Office keys use an "Office:" prefix, parallel to the listing keys.
            /// </summary>
            public const string Name = "Office:Name";
            public const string City = "Office:City";
            public const string County = "Office:County";
            public const string State = "Office:State";
        }

        /// <summary>
        /// SQL Ordering operators
        /// </summary>
        public class OrderingOperators
        {
            /// <summary>
            /// Sort direction keywords for ORDER BY text.
            /// </summary>
            public const string Asc = "ASC";

            public const string Desc = "DESC";
        }

        /// <summary>
        /// Mls Property type (Residential, Multifamily, etc) search criteria
        /// </summary>
        public class PropertyTypes
        {
            /// <summary>
            /// Property type names, held as plain identifiers without a prefix.
            /// </summary>
            public const string BusinessOpportunity = "BusinessOpportunity";

            public const string Commercial = "Commercial";
            public const string CondoOrTownhouse = "CondoOrTownhouse";
            public const string FarmAndRanch = "FarmAndRanch";
            public const string Land = "Land";
            public const string Manufactured = "Manufactured";
            public const string MultiFamily = "MultiFamily";
            public const string SingleFamilyHome = "SingleFamilyHome";
            public const string Other = "Other";
        }

        /// <summary>
        /// SQL Search Type
        /// </summary>
        public class SearchType
        {
            public const string PublicFacing = "PublicFacing";
        }

        /// <summary>
        /// SQL Combination Operators
        /// </summary>
        public class SetOperators
        {
            /// <summary>
            /// Keywords that join statement segments; And is the default that StatementSegment
            /// uses.
            /// </summary>
            public const string And = "AND";

            public const string Or = "OR";
        }
    }

    /// <summary>
    /// One SQL condition together with the keyword that joins it to neighbouring conditions.
    /// </summary>
    public class StatementSegment
    {
        public string Statement { get; set; }

        public string SetOperator { get; set; }

        /// <summary>
        /// setOperator defaults to AND. A default parameter must be a compile-time constant, which
        /// SetOperators.And is because it is a const.
        /// </summary>
        public StatementSegment(string statement, string setOperator = SearchFields.SetOperators.And)
        {
            this.Statement = statement;
            this.SetOperator = setOperator;
        }
    }
}
