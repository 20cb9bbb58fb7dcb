/*
 * Turns a listing search request into SQL pieces in two stages. ToGenericCriteria reads the
 * request's fields and emits a flat list of SearchCriterion records. Each record carries a name, a
 * column, an operator, and its value both as text and as an object, built through ToRange and
 * ToCriterion. ToQueryBuilder then validates each record and lets HandleSpecialParameters move the
 * cases needing custom SQL or builder settings into a QueryBuilder, rendering the rest as AND
 * segments. The names and column names set in the first stage are the keys the second stage
 * matches on, so both sides must change together.
 */
using Torbero.Domain.Models.Geography;
using Torbero.Domain.Models.RealEstate;
using Torbero.Utility;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Text;

namespace Torbero.Domain.Models.Search
{
    /// <summary>
    /// LINQ extension methods for common RESO -> sql transformations etc
    /// </summary>
    public static class Extensions
    {
        /// <summary>
        /// Category ids written into the PropCategoryId IN list by ParsePropertyType; the numeric
        /// values, not the member names, reach the SQL text.
        /// </summary>
        public enum PropertyCategory
        {
            Business = 1, //Commercial Sale
            Commerial = 2, // Commercial Lease
            Condominium = 3, //Condominium
            Farm = 4, //Farm
            Land = 5, //Land
            ManufacturedHome = 6, //Manufactured home
            MultiFamily = 7, //Multi-family / Rental
            Rental = 8, //Rental
            SingleFamily = 9, //Single family
            Townhouse = 10, //Townhouse
            TimeShare = 11 //Timeshare
        }

        /// <summary>
        /// Recovers status flags from criteria by the names ToGenericCriteria gives them, adding
        /// each status at most once in the order Active, OffMarket, Sold, Pending. When the input
        /// is null or names none of the four, def is returned, or an empty list if def is null. For
        /// example, criteria named Listing:Status:Sold and Listing:Status:Active give [Active,
        /// Sold].
        /// </summary>
        public static IEnumerable<ListingStatus> ToListingStatus(this IEnumerable<SearchCriterion> value, IEnumerable<ListingStatus> def = null)
        {
            List<ListingStatus> items = new List<ListingStatus>();

            if (value == null)
                return def ?? items;

            // Materialized once so the four Any scans don't enumerate the source again each time.
            var list = value.ToList();
            if (list.Any(c => c.Name == "Listing:Status:Active")) items.Add(ListingStatus.Active);
            if (list.Any(c => c.Name == "Listing:Status:OffMarket")) items.Add(ListingStatus.OffMarket);
            if (list.Any(c => c.Name == "Listing:Status:Sold")) items.Add(ListingStatus.Sold);
            if (list.Any(c => c.Name == "Listing:Status:Pending")) items.Add(ListingStatus.Pending);
            return items.Any() ? items : (def ?? items);
        }

        /// <summary>
        /// True when the request has at least one polygon, or else when all four rectangle edges
        /// are nonzero. A coordinate of exactly zero counts as unset, so a box with any edge on
        /// zero latitude or longitude reads as no area.
        /// </summary>
        public static bool HasSearchableArea(this ListingSearchCriteria value)
        {
            if (value == null)
                return false;

            if (!value.Polygon.IsNullOrEmpty())
                return true;

            return value.NorthLatitude != Decimal.Zero && value.SouthLatitude != Decimal.Zero && value.WestLongitude != Decimal.Zero && value.EastLongitude != Decimal.Zero;
        }

        #region -- RESO (listing search) Extensions

        /// <summary>
        /// Convert the listing search critieria to a collection of criteria
        /// This method is technically a translator for getting the incoming params
        /// Broken out into the criteria ready to be converted to SQL
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static IEnumerable<SearchCriterion> ToGenericCriteria(this ListingSearchCriteria value)
        {
            // Criteria are appended in a fixed order, and HandleSpecialParameters later finds many
            // of them by Name or ColumnName. Renaming one here changes how it is rendered. A null
            // request yields an empty list.
            List<SearchCriterion> items = new List<SearchCriterion>();
            if (value == null)
                return items;

            if (value.MaxResults > 0)
            {
                // Only a positive limit is emitted; HandleSpecialParameters takes it out of the
                // SQL criteria and stores it on the builder.
                items.Add(ToCriterion("Common:MaxResults", EvaluationType.LessThanOrEquals, value.MaxResults, "MaxResults", "<="));
            }

            // Each ToRange call yields zero or one criterion depending on which bounds are
            // positive; the overload is chosen by the argument types.
            items.AddRange(ToRange("Listing:Acres", "Acreage", value.AcresFrom, value.AcresTo));
            items.AddRange(ToRange("Listing:Bathrooms", "Baths", value.Baths, 0));
            // The fifth argument makes this the int overload, where an upper bound of
            // Int32.MaxValue means no limit: BedsFrom 3 with BedsTo Int32.MaxValue gives just Beds
            // >= 3.
            items.AddRange(ToRange("Listing:Bedrooms", "Beds", value.BedsFrom, value.BedsTo, Int32.MaxValue));

            // The sign picks the direction: 14 becomes CumulativeDaysOnMarket <= 14, and -30 is
            // negated to CumulativeDaysOnMarket >= 30. Zero adds nothing.
            if (value.DaysOnMarket > 0)
            {
                items.Add(ToCriterion("Listing:CDOM", EvaluationType.LessThanOrEquals, value.DaysOnMarket, "CumulativeDaysOnMarket", "<="));
            }
            else if (value.DaysOnMarket < 0)
            {
                items.Add(ToCriterion("Listing:CDOM", EvaluationType.GreaterThanOrEquals, value.DaysOnMarket * -1, "CumulativeDaysOnMarket", ">="));
            }

            // Both dates give one BETWEEN criterion with the end date as the upper value; a single
            // date gives a one-sided comparison. The dates travel as ToString text and are parsed
            // back in HandleSpecialParameters.
            if (value.DbAddTimeFrom.HasValue && value.DbAddTimeTo.HasValue)
            {
                items.Add(ToCriterion("Listing:DbAddTime", EvaluationType.Between, value.DbAddTimeFrom.Value, "DbAddTime", "BETWEEN", value.DbAddTimeTo.Value));
            }
            else if (value.DbAddTimeFrom.HasValue)
            {
                items.Add(ToCriterion("Listing:DbAddTime", EvaluationType.GreaterThanOrEquals, value.DbAddTimeFrom.Value, "DbAddTime", ">="));
            }
            else if (value.DbAddTimeTo.HasValue)
            {
                items.Add(ToCriterion("Listing:DbAddTime", EvaluationType.LessThanOrEquals, value.DbAddTimeTo.Value, "DbAddTime", "<="));
            }

            // Garage and GarageOrParkingSpaces are both rewritten by HandleSpecialParameters into
            // OR conditions over several columns, so their ColumnName only serves to name
            // parameters.
            if (value.Garage)
            {
                items.Add(ToCriterion("Listing:Garage", EvaluationType.Equals, 1, "Garage", "="));
            }
            if (value.GarageOrParkingSpaces > 0)
            {
                items.Add(ToCriterion("Listing:GarageOrParkingSpaces", EvaluationType.GreaterThanOrEquals, value.GarageOrParkingSpaces, "GarageSpaces", ">="));
            }

            // Living area uses the int overload with the Int32.MaxValue ceiling, like bedrooms.
            items.AddRange(ToRange("Listing:LivingArea", "Sqft", value.SqftFrom, value.SqftTo, Int32.MaxValue));

            // MLS ids arrive as a collection, so ToCriterion flattens them into joined text that
            // is later written into an IN clause.
            if (!value.Mls.IsNullOrEmpty())
                items.Add(ToCriterion("Listing:Mls", EvaluationType.InCollection, value.Mls, "MLS", "IN"));

            // Constants.SearchCriteria.MaxPrice is the ceiling here: a PriceTo at or above it
            // drops the upper bound and leaves only Price >= PriceFrom.
            items.AddRange(ToRange("Listing:Price", "Price", value.PriceFrom, value.PriceTo, Constants.SearchCriteria.MaxPrice));

            // A positive YearBuilt becomes a lower bound, so 1990 gives YearBuilt >= 1990. A
            // negative one is negated and used only as an upper bound, so -5 gives YearBuilt <= 5.
            if (value.YearBuilt > 0)
            {
                items.AddRange(ToRange("Listing:YearBuilt", "YearBuilt", value.YearBuilt, 0, Int32.MaxValue));
            }
            else if (value.YearBuilt < 0) //new
            {
                items.AddRange(ToRange("Listing:YearBuilt", "YearBuilt", 0, value.YearBuilt * -1, Int32.MaxValue));
            }

            // A rectangle criterion is added for every non-null request, even one with no bounds
            // set; it ends up in the builder's geospatial list.
            items.Add(ToAreaRectangle(value));

            // Each polygon entry becomes a criterion of its own.
            if (value.Polygon != null && value.Polygon.Any())
            {
                items.AddRange(ToPolygon(value));
            }

            // Each recognized option adds an equals-1 flag. OpenHouse is later replaced by a
            // subquery in HandleSpecialParameters, and the rest go through the generic = path.
            if (!value.Options.IsNullOrEmpty())
            {
                if (value.Options.Contains("Listing:BankedOwned"))
                {
                    items.Add(ToCriterion("Listing:BankedOwned", EvaluationType.Equals, 1, "BankOwned", "="));
                }

                if (value.Options.Contains("Listing:ShortSale"))
                {
                    items.Add(ToCriterion("Listing:ShortSale", EvaluationType.Equals, 1, "ShortSale", "="));
                }

                if (value.Options.Contains("Listing:View"))
                {
                    items.Add(ToCriterion("Listing:View", EvaluationType.Equals, 1, "HasView", "="));
                }

                if (value.Options.Contains("Listing:Waterfront"))
                {
                    items.Add(ToCriterion("Listing:Waterfront", EvaluationType.Equals, 1, "IsWaterfront", "="));
                }

                if (value.Options.Contains("Listing:OpenHouse"))
                {
                    items.Add(ToCriterion("Listing:OpenHouse", EvaluationType.Equals, 1, "OpenHouse", "="));
                }
            }

            // Added unconditionally, so a null PropertyTypeEnums makes ToCriterion throw
            // ArgumentNullException. The joined type names are translated to category ids by
            // ParsePropertyType.
            items.Add(ToCriterion("Listing:PropertyType", EvaluationType.InCollection, value.PropertyTypeEnums, "PropCategoryId", "IN"));

            // Status criteria carry their status as ColumnName. HandleSpecialParameters moves
            // these into StatusList rather than the WHERE text, which is why Off Market can hold a
            // space.
            if (value.Active)
            {
                items.Add(ToCriterion("Listing:Status:Active", EvaluationType.Equals, true, "Active", "="));
            }

            if (value.OffMarket)
            {
                items.Add(ToCriterion("Listing:Status:OffMarket", EvaluationType.Equals, true, "Off Market", "="));
            }

            if (value.Pending)
            {
                items.Add(ToCriterion("Listing:Status:Pending", EvaluationType.Equals, true, "Pending", "="));
            }

            if (value.Sold)
            {
                items.Add(ToCriterion("Listing:Status:Sold", EvaluationType.Equals, true, "Sold", "="));
                // The sold-days window is emitted only together with the Sold status, and it is
                // combined with any days-on-market criterion in HandleSpecialParameters.
                if (value.SoldDays > 0)
                {
                    items.Add(ToCriterion("Listing:SoldDays", EvaluationType.LessThanOrEquals, value.SoldDays, "DATEDIFF(CURDATE(),CloseDate)", "<="));
                }
            }


            // PlaceName and IgnoreBounds are markers that HandleSpecialParameters hands to the
            // builder instead of SQL; the IgnoreBounds value becomes the text True.
            if (!String.IsNullOrEmpty(value.PlaceName))
            {
                items.Add(ToCriterion("PlaceName", EvaluationType.InCollection, value.PlaceName, "PlaceName", "IN"));
            }
            if (value.IgnoreBounds)
            {
                items.Add(ToCriterion("IgnoreBounds", EvaluationType.InCollection, value.IgnoreBounds, "IgnoreBounds", "IN"));
            }

            // PublicFacing expands later into the two conditions IDX = 1 and ShowMap = 1.
            if (value.PublicFacing)
            {
                items.Add(ToCriterion("PublicFacing", EvaluationType.Equals, true, "PublicFacing", "="));
            }

            return items;
        }

        /// <summary>
        /// Write a list of <see cref="PropertyType">property types</see> to a search string
        /// </summary>
        /// <param name="values"></param>
        /// <returns></returns>
        public static String ToSearchString(this IEnumerable<PropertyType> values)
        {
            // Joins with commas and no spaces using each value's ToString, so enum members appear
            // by name; an empty sequence gives an empty string.
            StringBuilder sb = new StringBuilder();
            foreach (var value in values)
            {
                if (sb.Length > 0)
                    sb.Append(',');
                sb.Append(value);
            }

            return sb.ToString();
        }

        /// <summary>
        /// Write a list of mls ids to a search string
        /// </summary>
        /// <param name="values"></param>
        /// <returns></returns>
        public static String ToSearchString(this IEnumerable<Int32> values)
        {
            // Same joining as the PropertyType overload, applied to integer ids.
            StringBuilder sb = new StringBuilder();
            foreach (var value in values)
            {
                if (sb.Length > 0)
                    sb.Append(',');
                sb.Append(value);
            }

            return sb.ToString();
        }


        #endregion

        #region --- Linq Extensions

        /// <summary>
        /// Sorts by a property path named at run time, such as Address.City, through ApplyOrder.
        /// </summary>
        public static IOrderedQueryable<T> OrderBy<T>(this IQueryable<T> source, String property)
        {
            return ApplyOrder(source, property, "OrderBy");
        }

        public static IOrderedQueryable<T> OrderByDescending<T>(this IQueryable<T> source, String property)
        {
            return ApplyOrder(source, property, "OrderByDescending");
        }

        /// <summary>
        /// Formats each parameter as one [name : value] line for logging. A null builder or a null
        /// parameter map gives an empty string.
        /// </summary>
        public static String ToLogParameters(this QueryBuilder value)
        {
            if (value == null)
                return String.Empty;

            if (value.ParameterValues == null)
                return String.Empty;

            StringBuilder sb = new StringBuilder();
            foreach (string key in value.ParameterValues.Keys)
            {
                object parameter = value.ParameterValues[key];
                sb.AppendLine(String.Format("[{0} : {1}]", key, parameter));
            }

            return sb.ToString();
        }

        /// <summary>
        /// Builds the lambda x =&gt; x.A.B for a dotted path by walking public properties with
        /// reflection, each step looked up on the previous property's type. It then invokes the
        /// Queryable method named by methodName with T and the final property type. Lookup is
        /// case-sensitive, and an unknown segment throws ArgumentException.
        /// </summary>
        static IOrderedQueryable<T> ApplyOrder<T>(IQueryable<T> source, String property, String methodName)
        {
            string[] props = property.Split('.');
            Type type = typeof(T);
            ParameterExpression arg = Expression.Parameter(type, "x");
            Expression expr = arg;
            foreach (string prop in props)
            {
                // use reflection (not ComponentModel) to mirror LINQ
                PropertyInfo pi = type.GetProperty(prop);
                if (pi == null)
                {
                    throw new ArgumentException("Failed to get property type for $prop: " + prop);
                }
                else
                {
                    expr = Expression.Property(expr, pi);
                    type = pi.PropertyType;
                }
            }
            // The key type of the selector is the type of the last property in the path, e.g.
            // Func<T, String> when the path ends at a string.
            Type delegateType = typeof(Func<,>).MakeGenericType(typeof(T), type);
            LambdaExpression lambda = Expression.Lambda(delegateType, expr, arg);

            // Requiring two generic arguments and two parameters picks the overload without an
            // IComparer, which takes three parameters; Single throws if the filter matches
            // anything other than exactly one method.
            object result = typeof(Queryable).GetMethods().Single(
                    method => method.Name == methodName
                            && method.IsGenericMethodDefinition
                            && method.GetGenericArguments().Length == 2
                            && method.GetParameters().Length == 2)
                    .MakeGenericMethod(typeof(T), type)
                    .Invoke(null, new object[] { source, lambda });
            return (IOrderedQueryable<T>)result;
        }

        /// <summary>
        /// Makes one criterion per polygon entry, keeping the raw entry as Value and a parsed
        /// Polygon as ValueObject. All share the column Polygon, which HandleSpecialParameters
        /// moves to the geospatial list.
        /// </summary>
        private static List<SearchCriterion> ToPolygon(ListingSearchCriteria criteria)
        {
            var items = new List<SearchCriterion>();
            foreach (var polygon in criteria.Polygon)
            {
                Torbero.Domain.Models.Geography.Polygon value = new Torbero.Domain.Models.Geography.Polygon(polygon);
                var criteria1 = new SearchCriterion()
                {
                    ValueObject = value,
                    Value = polygon,
                    Name = "GeoSpatial:Area:Polygon",
                    EvaluationType = EvaluationType.Equals
,
                    ColumnName = "Polygon",
                    ComparisonOperator = "="
                };
                items.Add(criteria1);
            }
            return items;
        }

        /// <summary>
        /// Serializes the bounds to a search string, parses that into a GeoRectangle, and keeps
        /// both forms on the criterion.
        /// </summary>
        private static SearchCriterion ToAreaRectangle(Bounds value)
        {
            string val = value.ToSearchString();
            var gr = GeoRectangle.Parse(val);
            return new SearchCriterion()
            {
                ValueObject = gr,
                Value = val,
                Name = "GeoSpatial:Area:Rectangle",
                EvaluationType = EvaluationType.Equals,
                ColumnName = "Rectangle",
                ComparisonOperator = "="
            };
        }

        /// <summary>
        /// Decimal ranges: from &gt; 0 with to &gt; from gives BETWEEN, from &gt; 0 alone gives
        /// &gt;=, to &gt; 0 alone gives &lt;=, otherwise nothing. An upper bound not above the
        /// lower one is dropped, so from 2.5 with to 1 gives only &gt;= 2.5.
        /// </summary>
        private static IEnumerable<SearchCriterion> ToRange(String name, String columnname, decimal from, decimal to = 0)
        {
            if (String.IsNullOrWhiteSpace(name))
                throw new ArgumentException("empty name", "name");

            if (from > Decimal.Zero && to > from)
            {
                return new SearchCriterion[] { ToCriterion(name, EvaluationType.Between, from, columnname, "BETWEEN", to) };
            }
            else if (from > Decimal.Zero)
            {
                return new SearchCriterion[] { ToCriterion(name, EvaluationType.GreaterThanOrEquals, from, columnname, ">=") };
            }
            else if (to > Decimal.Zero)
            {
                return new SearchCriterion[] { ToCriterion(name, EvaluationType.LessThanOrEquals, to, columnname, "<=") };
            }
            else
                return new SearchCriterion[0];
        }

        /// <summary>
        /// Int ranges follow the decimal rules, except that an upper bound at or above toNoLimit
        /// counts as absent. With the default ceiling, (2, 5) gives BETWEEN 2 AND 5, (2,
        /// Int32.MaxValue) gives &gt;= 2, (0, Int32.MaxValue) gives nothing, and (5, 3) gives &gt;=
        /// 5.
        /// </summary>
        private static IEnumerable<SearchCriterion> ToRange(String name, String columnname, int from, int to = 0, int toNoLimit = Int32.MaxValue)
        {
            if (String.IsNullOrWhiteSpace(name))
                throw new ArgumentException("empty name", "name");

            if (from > 0 && to > from && to < toNoLimit)
            {
                return new SearchCriterion[] { ToCriterion(name, EvaluationType.Between, from, columnname, "BETWEEN", to) };
            }
            else if (from > 0)
            {
                return new SearchCriterion[] { ToCriterion(name, EvaluationType.GreaterThanOrEquals, from, columnname, ">=") };
            }
            else if (to > 0 && to < toNoLimit)
            {
                return new SearchCriterion[] { ToCriterion(name, EvaluationType.LessThanOrEquals, to, columnname, "<=") };
            }
            else
                return new SearchCriterion[0];
        }

        /// <summary>
        /// Builds one criterion holding the value as text and as an object, with an optional upper
        /// bound. Non-string enumerables are copied into an ArrayList and their text comes from
        /// ToCommaSeparatedValues. Strings are excluded because they would enumerate as characters.
        /// A blank name or a null value throws.
        /// </summary>
        private static SearchCriterion ToCriterion(String name, EvaluationType eval, Object value, String columnName, string comparisonOperator, Object upper = null)
        {
            if (String.IsNullOrWhiteSpace(name))
                throw new ArgumentException("empty name", "name");
            if (value == null)
                throw new ArgumentNullException("value");

            var enumerable = value as IEnumerable;
            IList newlist = null;

            if (enumerable != null && !(value is String))
            {
                newlist = new ArrayList();
                foreach (var item in enumerable)
                {
                    newlist.Add(item);
                }
            }

            var criteria = new SearchCriterion()
            {
                EvaluationType = eval,
                Name = name,
                Value = newlist == null ? value.ToString() : newlist.ToCommaSeparatedValues(),
                ValueObject = newlist ?? value,
                ColumnName = columnName,
                ComparisonOperator = comparisonOperator
            };

            // Only calls passing an upper value, the BETWEEN cases, set UpperValue; the others
            // leave it unset.
            if (upper == null)
                return criteria;
            else
            {
                criteria.UpperValue = upper.ToString();
                criteria.UpperValueObject = upper;
                return criteria;
            }

        }
        #endregion

        #region Parameter/value piping to database

        public static QueryBuilder ToQueryBuilder(this IEnumerable<SearchCriterion> inputList)
        {
            QueryBuilder qb = new QueryBuilder();
            List<SearchCriterion> subjectData = inputList.ToList();
            subjectData.ForEach(x => qb.ValidateCriterion(x));
            qb.ParameterValues.Add("allowOverride", "0");

            foreach (SearchCriterion sc in HandleSpecialParameters(subjectData, qb))
            {
                // Criteria with empty text values produce no SQL, and operators other than the
                // ones below are skipped.
                if (!string.IsNullOrEmpty(sc.Value))
                {
                    string columnName = StripNonAlphaCharacters(sc.ColumnName);

                    if (sc.ComparisonOperator == "=" || sc.ComparisonOperator == ">=" || sc.ComparisonOperator == "<=")
                    {
                        // Single-value operators bind one parameter named after the stripped
                        // column, e.g. Beds >= @Beds.
                        qb.StatementSegments.Add(new StatementSegment(sc.ColumnName + " " + sc.ComparisonOperator + " @" + columnName, "AND"));
                        qb.ParameterValues.Add(columnName, String.IsNullOrEmpty(sc.Value) ? sc.UpperValue : sc.Value);
                    }
                    else if (sc.ComparisonOperator == "BETWEEN")
                    {
                        qb.StatementSegments.Add(new StatementSegment(sc.ColumnName + " " + sc.ComparisonOperator + " @" + columnName + "Lower" + " AND @" + columnName + "Upper", "AND"));
                        qb.ParameterValues.Add(columnName + "Lower", sc.Value);
                        qb.ParameterValues.Add(columnName + "Upper", sc.UpperValue);
                    }
                    else if (sc.ComparisonOperator == "IN")
                    {
                        // IN values are written into the statement text as they stand instead of
                        // being bound as parameters.
                        if (!string.IsNullOrWhiteSpace(sc.Value))
                            qb.StatementSegments.Add(new StatementSegment(sc.ColumnName + " " + sc.ComparisonOperator + " (" + sc.Value + ")", "AND"));
                    }
                }
            }

            return qb;
        }

        /// <summary>
        /// Keeps ASCII letters only, so Off Market becomes OffMarket and
        /// DATEDIFF(CURDATE(),CloseDate) becomes DATEDIFFCURDATECloseDate; the result is used as a
        /// parameter name.
        /// </summary>
        private static string StripNonAlphaCharacters(string input)
        {
            StringBuilder sb = new StringBuilder();

            foreach (char c in input)
            {
                if ((c >= 'A' && c <= 'Z') || (c >= 'a' && c <= 'z'))
                {
                    sb.Append(c);
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// Pulls out criteria needing custom SQL or builder settings, removes them from the given
        /// list in place, and returns what remains. Order matters here. Statuses must reach
        /// StatusList before the days-on-market step at the end, because
        /// BuildTemporalStatementSegment reads it.
        /// </summary>
        private static List<SearchCriterion> HandleSpecialParameters(List<SearchCriterion> criteria, QueryBuilder qb)
        {
            qb.StatusList.AddRange(criteria.Where(x => x.ColumnName == "Off Market" | x.ColumnName == "Active" | x.ColumnName == "Pending" | x.ColumnName == "Sold").ToList().Select(x => x.ColumnName));
            criteria.RemoveAll(x => x.ColumnName == "Off Market" | x.ColumnName == "Active" | x.ColumnName == "Pending" | x.ColumnName == "Sold");

            // Polygon and rectangle criteria go to GeospatialStatements unchanged.
            qb.GeospatialStatements.AddRange(criteria.Where(x => x.ColumnName == "Polygon" | x.ColumnName == "Rectangle").ToList());
            criteria.RemoveAll(x => x.ColumnName == "Polygon" | x.ColumnName == "Rectangle");

            SearchCriterion scMaxResults = criteria.FirstOrDefault(x => x.ColumnName == "MaxResults");
            if (null != scMaxResults)
            {
                // The limit is stored one higher than requested, so 50 becomes 51. Int32.MaxValue
                // is kept as is because adding one would overflow. A non-numeric value makes
                // int.Parse throw.
                int results = int.Parse(scMaxResults.Value);
                qb.MaxResults = int.MaxValue == results ? results.ToString() : ((results) + 1).ToString();
                criteria.RemoveAll(x => x.ColumnName == "MaxResults");
            }

            SearchCriterion scPtc = criteria.FirstOrDefault(x => x.ColumnName == "PropCategoryId");
            if (null != scPtc)
            {
                if (!string.IsNullOrEmpty(scPtc.Value))
                {
                    // Type names are expanded to category ids and written into the text, e.g.
                    // Commercial,Land gives PropCategoryId IN (2,1,5).
                    string newparamValue = ParsePropertyType(scPtc.Value);
                    qb.StatementSegments.Add(new StatementSegment(scPtc.ColumnName + " " + scPtc.ComparisonOperator + " (" + newparamValue + ")", "AND"));
                }

                criteria.RemoveAll(x => x.ColumnName == "PropCategoryId");
            }

            SearchCriterion scGPS = criteria.FirstOrDefault(x => x.Name == "Listing:GarageOrParkingSpaces");
            if (null != scGPS)
            {
                string columnName = StripNonAlphaCharacters(scGPS.ColumnName);
                // A space count matches either column: 2 gives ((GarageSpaces >= @GarageSpacesG)
                // OR (ParkingSpaces >= @GarageSpacesP)), with both parameters set to 2.
                qb.StatementSegments.Add(new StatementSegment("((GarageSpaces " + scGPS.ComparisonOperator + " @" + columnName + "G) OR (ParkingSpaces " + scGPS.ComparisonOperator + " @" + columnName + "P))", "AND"));
                qb.ParameterValues.Add(columnName + "G", scGPS.Value);
                qb.ParameterValues.Add(columnName + "P", scGPS.Value);

                criteria.RemoveAll(x => x.Name == "Listing:GarageOrParkingSpaces");
            }

            SearchCriterion scGarage = criteria.FirstOrDefault(x => x.Name == "Listing:Garage");
            if (null != scGarage)
            {
                // Having a garage means the Garage column equals the criterion value of 1, or at
                // least one garage space is recorded.
                qb.StatementSegments.Add(new StatementSegment("((Garage " + scGarage.ComparisonOperator + " @Garage) OR (GarageSpaces >= 1))", "AND"));
                qb.ParameterValues.Add("Garage", scGarage.Value);

                criteria.RemoveAll(x => x.Name == "Listing:Garage");
            }

            var scOpenHouse = criteria.FirstOrDefault(x => x.ColumnName == "OpenHouse");
            if (scOpenHouse != null)
            {
                // Correlated subquery on the outer alias v: the listing needs at least one active
                // open house whose UtcEnd is still after the current UTC time. It binds no
                // parameters.
                qb.StatementSegments.Add(new StatementSegment(@"
                    (
                        SELECT COUNT(*)
                        FROM OpenHouse oh
                        WHERE v.Id = ListingId
                        AND Active = 1
                        AND UtcEnd > utc_timestamp()
                    ) > 0", "AND"));
                criteria.RemoveAll(x => x.ColumnName == "OpenHouse");
            }

            SearchCriterion scMls = criteria.FirstOrDefault(x => x.Name == "Listing:Mls");
            if (null != scMls)
            {
                // MLS ids are written into a parenthesized IN clause rather than bound as
                // parameters.
                qb.StatementSegments.Add(new StatementSegment("(" + scMls.ColumnName + " " + scMls.ComparisonOperator + " (" + scMls.Value + "))", "AND"));
                criteria.RemoveAll(x => x.Name == "Listing:Mls");
            }

            SearchCriterion scAcreage = criteria.FirstOrDefault(x => x.ColumnName == "Acreage");
            if (null != scAcreage)
            {
                // The comparison with Between.ToString() ignores case, so the BETWEEN operator
                // takes the two-bound form. Values are written into the text, and LotSize divided
                // by 43560 is tested the same way as Acreage. Bounds 1 and 5 give (Acreage BETWEEN
                // 1 AND 5 OR ((LotSize / 43560) BETWEEN 1 AND 5)).
                var sql = string.Equals(scAcreage.ComparisonOperator, EvaluationType.Between.ToString(), StringComparison.OrdinalIgnoreCase) ?
    $"(Acreage {scAcreage.ComparisonOperator} {scAcreage.Value} AND {scAcreage.UpperValue} " +
    $"OR ((LotSize / {43560}) {scAcreage.ComparisonOperator} {scAcreage.Value} AND {scAcreage.UpperValue}))" :
    $"(Acreage {scAcreage.ComparisonOperator} {scAcreage.Value} OR ((LotSize / {43560}) {scAcreage.ComparisonOperator} {scAcreage.Value}))";

                qb.StatementSegments.Add(new StatementSegment(sql, "AND"));
                criteria.RemoveAll(x => x.ColumnName == "Acreage");
            }

            SearchCriterion scd = criteria.FirstOrDefault(x => x.ColumnName == "DbAddTime");
            if (null != scd)
            {
                // Dates are parsed from the text ToCriterion produced and rewritten as yyyy-MM-dd
                // HH:mm:ss. Both calls use the current culture. Parameter names use ColumnName
                // directly, giving @DbAddTimeLower and @DbAddTimeUpper.
                if (scd.Value.HasValue() && scd.UpperValue.HasValue())
                {
                    var f = DateTime.Parse(scd.Value).ToString("yyyy-MM-dd HH:mm:ss");
                    var t = DateTime.Parse(scd.UpperValue).ToString("yyyy-MM-dd HH:mm:ss");

                    qb.StatementSegments.Add(new StatementSegment(scd.ColumnName + " " + scd.ComparisonOperator + " @" + scd.ColumnName + "Lower AND @" + scd.ColumnName + "Upper", "AND"));
                    qb.ParameterValues.Add(scd.ColumnName + "Lower", f);
                    qb.ParameterValues.Add(scd.ColumnName + "Upper", t);
                }
                else
                {
                    // A single date binds @DbAddTime with the criterion's own >= or <= operator.
                    var f = DateTime.Parse(scd.Value).ToString("yyyy-MM-dd HH:mm:ss");
                    qb.StatementSegments.Add(new StatementSegment(scd.ColumnName + " " + scd.ComparisonOperator + " @" + scd.ColumnName, "AND"));
                    qb.ParameterValues.Add(scd.ColumnName, f);
                }

                criteria.RemoveAll(x => x.ColumnName == "DbAddTime");
            }

            // Public-facing searches are limited to rows with both IDX and ShowMap equal to 1.
            if (null != criteria.FirstOrDefault(x => x.ColumnName == "PublicFacing"))
            {
                qb.StatementSegments.Add(new StatementSegment("IDX = 1", "AND"));
                qb.StatementSegments.Add(new StatementSegment("ShowMap = 1", "AND"));

                criteria.RemoveAll(x => x.ColumnName == "PublicFacing");
            }

            // propery.PlaceName now defined in place, never passed to db provider as a paramemter
            // however, because it stands along and is not added as a value object dynamically, we need to pull it like this
            var scPlaceName = criteria.FirstOrDefault(x => x.Name == "PlaceName");
            // The place name goes to the builder through AddPlaceContainer instead of becoming a
            // SQL segment.
            if (null != scPlaceName)
            {
                qb.AddPlaceContainer(scPlaceName.Value);
                criteria.RemoveAll(x => x.Name == "PlaceName");
            }

            if (null != criteria.FirstOrDefault(x => x.Name == "IgnoreBounds"))
            {
                // IgnoreBounds only sets a flag on the builder.
                qb.IgnoreBounds = true;
                criteria.RemoveAll(x => x.Name == "IgnoreBounds");
            }

            // The two day windows are rendered by which are present. Sold days alone also admits
            // rows with no CloseDate, and days on market alone is measured from ListDate. When
            // both are present, BuildTemporalStatementSegment applies each window to its own
            // statuses.
            var scSoldDays = criteria.FirstOrDefault(x => x.Name == "Listing:SoldDays");
            var scDom = criteria.FirstOrDefault(x => x.ColumnName == "CumulativeDaysOnMarket");
            if (null != scSoldDays && null == scDom)
            {
                string columnName = StripNonAlphaCharacters(scSoldDays.ColumnName);
                qb.StatementSegments.Add(new StatementSegment("(DATEDIFF(CURDATE(),CloseDate) " + scSoldDays.ComparisonOperator + " @" + columnName + " OR CloseDate IS NULL)", "AND"));
                qb.ParameterValues.Add(columnName, scSoldDays.Value);
                criteria.RemoveAll(x => x.Name == "Listing:SoldDays");
            }
            else if (null != scDom && null == scSoldDays)
            {
                qb.StatementSegments.Add(new StatementSegment("DATEDIFF( CURRENT_TIMESTAMP(), ListDate) " + scDom.ComparisonOperator + " @CumulativeDaysOnMarket", "AND"));
                qb.ParameterValues.Add("CumulativeDaysOnMarket", scDom.Value);
                criteria.RemoveAll(x => x.ColumnName == "CumulativeDaysOnMarket");
            }
            else if (null != scDom && null != scSoldDays)
            {
                BuildTemporalStatementSegment(scDom, scSoldDays, qb);
                criteria.RemoveAll(x => x.ColumnName == "CumulativeDaysOnMarket");
                criteria.RemoveAll(x => x.Name == "Listing:SoldDays");
            }
            // Everything not consumed above is returned for the operator-based rendering in
            // ToQueryBuilder.
            return criteria;
        }

        private static void BuildTemporalStatementSegment(SearchCriterion dom, SearchCriterion soldDays, QueryBuilder qb)
        {
            string columnName = StripNonAlphaCharacters(soldDays.ColumnName);
            StringBuilder sb = new StringBuilder();
            bool isPending = qb.StatusList.Contains("Pending");
            bool isActive = qb.StatusList.Contains("Active");

            qb.ParameterValues.Add(columnName, soldDays.Value);
            qb.ParameterValues.Add("CumulativeDaysOnMarket", dom.Value);
            sb.Append(" ( ");
            sb.Append(" ( ");
            sb.Append(" v.StatusCategoryName = 'Sold' " + "AND " + " DATEDIFF(CURDATE(),CloseDate) " + soldDays.ComparisonOperator + " @" + columnName + " ");
            sb.Append(" ) ");

            if (isActive && isPending)
            {
                sb.Append(" OR ");
                sb.Append(" ( ");
                sb.Append(" ( v.StatusCategoryName = 'Active' OR v.StatusCategoryName = 'Pending') " + "AND " + "DATEDIFF( CURRENT_TIMESTAMP(), ListDate) " + dom.ComparisonOperator + " @CumulativeDaysOnMarket");
                sb.Append(" ) ");
            }
            else if (isActive)
            {
                sb.Append(" OR ");
                sb.Append(" ( ");
                sb.Append("  v.StatusCategoryName = 'Active' " + "AND " + "DATEDIFF( CURRENT_TIMESTAMP(), ListDate) " + dom.ComparisonOperator + " @CumulativeDaysOnMarket");
                sb.Append(" ) ");
            }
            else if (isPending)
            {
                sb.Append(" OR ");
                sb.Append(" ( ");
                sb.Append("  v.StatusCategoryName = 'Pending' " + "AND " + "DATEDIFF( CURRENT_TIMESTAMP(), ListDate) " + dom.ComparisonOperator + " @CumulativeDaysOnMarket");
                sb.Append(" ) ");
            }

            sb.Append(" ) ");

            qb.StatementSegments.Add(new StatementSegment(sb.ToString(), "AND"));
        }

        /// <summary>
        /// Maps each comma-separated type name to one or more category ids and rejoins them with
        /// commas. Names outside the switch, including ones with surrounding spaces, are dropped.
        /// For example, CondoOrTownhouse,Other gives 3,10,11,8.
        /// </summary>
        private static string ParsePropertyType(string currentValue)
        {
            string[] pts = currentValue.Split(new char[] { ',' });

            List<string> newParametersList = new List<string>();
            foreach (string p in pts)
            {
                switch (p)
                {
                    case "Commercial":
                        newParametersList.Add(((int)PropertyCategory.Commerial).ToString()); // lease
                        newParametersList.Add(((int)PropertyCategory.Business).ToString()); // sale
                        break;
                    case "CondoOrTownhouse":
                        newParametersList.Add(((int)PropertyCategory.Condominium).ToString());
                        newParametersList.Add(((int)PropertyCategory.Townhouse).ToString());
                        break;
                    case "FarmAndRanch":
                        newParametersList.Add(((int)PropertyCategory.Farm).ToString());
                        break;
                    case "Land":
                        newParametersList.Add(((int)PropertyCategory.Land).ToString());
                        break;
                    case "Manufactured":
                        newParametersList.Add(((int)PropertyCategory.ManufacturedHome).ToString());
                        break;
                    case "MultiFamily":
                        newParametersList.Add(((int)PropertyCategory.MultiFamily).ToString());
                        break;
                    case "SingleFamilyHome":
                        newParametersList.Add(((int)PropertyCategory.SingleFamily).ToString());
                        break;
                    case "Other":
                        newParametersList.Add(((int)PropertyCategory.TimeShare).ToString());
                        newParametersList.Add(((int)PropertyCategory.Rental).ToString());
                        break;
                }
            }

            return String.Join(",", newParametersList);

        }
        #endregion
    }
}
