/*
 * Tests turn listing search criteria into SQL through ListingSearchCriteria.ToGenericCriteria and
 * QueryBuilder, and check the exact text, the parameter names and the bound values. They cover how
 * the WHERE clause opens as clauses drop out, how status, bounds and paging appear, where OR
 * segments land, how criteria are matched and validated, and the id-based detail queries. Flat
 * normalizes whitespace first, so only tokens and their order matter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Torbero.Domain.Models.RealEstate;
using Torbero.Domain.Models.Search;
using Xunit;

namespace Torbero.Tests.Domain
{
    public class SearchQueryTests
    {
        /// <summary>
        /// Collapses each run of whitespace to one space and trims, so the assertions do not depend
        /// on line breaks or indentation in the generated SQL.
        /// </summary>
        static string Flat(string sql) => Regex.Replace(sql, @"\s+", " ").Trim();

        [Fact]
        public void ListingSearchCriteriaBecomeParameterizedSql()
        {
            var criteria = new ListingSearchCriteria { BedsFrom = 3, PriceFrom = 100000, PriceTo = 500000, MaxResults = 50, PropTypes = new[] { "SingleFamilyHome", "CondoOrTownhouse" } };
            var builder = criteria.ToGenericCriteria().ToQueryBuilder();
            // Two property type names expand to the three category ids 9, 3 and 10. With no status
            // flags set, the status list holds only Active. MaxResults 50 shows up as "limit 0,
            // 51".
            Assert.Equal("SELECT Id FROM vwMapSearch v WHERE PropCategoryId IN (9,3,10) AND IDX = 1 AND ShowMap = 1 AND Beds >= @Beds AND Price BETWEEN @PriceLower AND @PriceUpper AND StatusCategoryName IN (@status0) AND DisplayState = 1 limit 0, 51;",
                Flat(builder.GenerateSearchQueryIdsOnly()));
            // The parameters enumerate as allowOverride first, then the values in the order their
            // clauses were added.
            Assert.Equal("allowOverride=0;Beds=3;PriceLower=100000;PriceUpper=500000;status0=Active", string.Join(";", builder.ParameterValues.Select(p => p.Key + "=" + p.Value)));
            // Each Options entry becomes a criterion named by that option with the value "1".
            Assert.Equal("1", new ListingSearchCriteria { Options = new[] { "Listing:ShortSale" } }.ToGenericCriteria().Single(c => c.Name == "Listing:ShortSale").Value);
        }

        [Fact]
        public void NoAndSegmentAndNoStatus_DisplayStateOpensTheWhere()
        {
            var sql = Flat(new ListingSearchCriteria { Active = false, PublicFacing = false }.ToGenericCriteria().ToQueryBuilder().GenerateSearchQueryIdsOnly());
            // With Active and PublicFacing off, the IDX, ShowMap and status clauses all drop out,
            // and DisplayState opens the WHERE with no leading AND. With no MaxResults the limit
            // is 501.
            Assert.Equal("SELECT Id FROM vwMapSearch v WHERE DisplayState = 1 limit 0, 501;", sql);
        }

        [Fact]
        public void NoAndSegmentNoStatusAndNoDisplayState_SpatialClauseOpensTheWhere()
        {
            var criteria = new ListingSearchCriteria { Active = false, PublicFacing = false, NorthLatitude = 47.7m, SouthLatitude = 47.6m, EastLongitude = -122.1m, WestLongitude = -122.2m };
            // With these arguments the DisplayState clause is also left out, so the spatial clause
            // follows WHERE directly.
            Assert.StartsWith("SELECT Id FROM vwMapSearch v WHERE ( GEOGRAPHY_CONTAINS(", Flat(criteria.ToGenericCriteria().ToQueryBuilder().GenerateSearchQueryIdsOnly(true, ComplianceLevelType.None)));
        }

        [Fact]
        public void StatusesAndBoundsBecomeParametersAndPolygon()
        {
            var criteria = new ListingSearchCriteria { Active = true, Sold = true, Pending = true, NorthLatitude = 47.7m, SouthLatitude = 47.5m, EastLongitude = -122.2m, WestLongitude = -122.4m };
            var builder = criteria.ToGenericCriteria().ToQueryBuilder();
            var sql = Flat(builder.GenerateSearchQueryFull(false));
            // Passing false to GenerateSearchQueryFull selects the no-override view.
            Assert.Contains("FROM vwMapSearchNoOverride v", sql);
            Assert.Contains("StatusCategoryName IN (@status0,@status1,@status2)", sql);
            // The polygon starts at the west longitude and north latitude corner, -122.4 47.7.
            Assert.Contains("GEOGRAPHY_CONTAINS(\"POLYGON((-122.4 47.7, ", sql);
            // The values are sorted before comparing, so this checks which statuses are bound, not
            // which placeholder each one got.
            Assert.Equal(new[] { "Active", "Pending", "Sold" }, new[] { "status0", "status1", "status2" }.Select(k => builder.ParameterValues[k].ToString()).OrderBy(s => s));
            Assert.Equal(new[] { ListingStatus.Active, ListingStatus.Pending, ListingStatus.Sold }, criteria.ToGenericCriteria().ToListingStatus().OrderBy(s => s));
            Assert.StartsWith("SELECT count(*) FROM vwMapSearch v", Flat(criteria.ToGenericCriteria().ToQueryBuilder().GenerateCountForSearch()));
            var paged = criteria.ToGenericCriteria().ToQueryBuilder();
            paged.SetPaging(20, 20);
            // The count query carries no paging limit, even after SetPaging.
            Assert.DoesNotContain("limit 20", Flat(paged.GenerateCountForSearch()));
            // SetPaging(20, 20) gives "limit 20, 20", with no extra row added, unlike MaxResults.
            Assert.EndsWith("limit 20, 20;", Flat(paged.GenerateSearchQueryIdsOnly()));
        }

        [Fact]
        public void OrSegmentsFollowTheWholeAndChain()
        {
            var search = new QueryBuilder { StatusList = { "Active" } };
            search.StatementSegments.Add(new StatementSegment("Beds >= 3", "OR"));
            // The OR segment is appended after DisplayState rather than grouped, so under SQL
            // precedence the AND chain binds first and OR applies to all of it.
            Assert.Equal("SELECT Id FROM vwMapSearch v WHERE StatusCategoryName IN (@status0) AND DisplayState = 1 OR Beds >= 3", Flat(search.GenerateSearchQueryIdsOnly()));
            var detail = new QueryBuilder();
            detail.StatementSegments.Add(new StatementSegment("City = @city"));
            detail.StatementSegments.Add(new StatementSegment("Zip = @zip", "OR"));
            Assert.EndsWith("WHERE City = @city AND DisplayState = 1 OR Zip = @zip", Flat(detail.GenerateGenericDetailQuery()));
        }

        [Fact]
        public void CriterionMatchAndValidation()
        {
            var between = new SearchCriterion { EvaluationType = EvaluationType.Between, Value = "2", UpperValue = "4" };
            Assert.True(between.Match(3));
            // A value of 3 lies within "2" to "4" and matches, while 5 does not.
            Assert.False(between.Match(5));
            // An unknown criterion name throws rather than being ignored.
            Assert.Throws<KeyNotFoundException>(() => new QueryBuilder().ValidateCriterion(new SearchCriterion { Name = "Listing:Nope" }));
            // The Listing:Bedrooms criterion maps to the Beds column.
            Assert.Equal("Beds", new QueryBuilder().ValidateCriterion(new SearchCriterion { Name = "Listing:Bedrooms", EvaluationType = EvaluationType.GreaterThanOrEquals }).ColumnName);
        }

        [Fact]
        public void ListingDetailQueriesByIds()
        {
            // The ids are written inline. Sorting by price descending uses ClosePrice unless it is
            // null or 0, falls back to ListPrice, and breaks ties by Id descending. Skip 0 and
            // take 20 give "limit 0, 20".
            Assert.Equal("SELECT Id, MlsListingId, MLS, ListDate, ListPrice, PendingDate, CloseDate, ClosePrice, Latitude, Longitude, MlsId, MLSName, Street, Street2, City, County, State, Zip, Baths, Beds, Acreage, LotSize, Sqft, Price, CONCAT('[',Showings,']') Showings, Gallery, PhotoFolder, Status, StatusName, StatusDate, UpdateDate, PropCategoryId, Cdom, Dom, ShowAddress, ShowMap, VideoTour, VirtualTour, CommunityId FROM vwMapSearch v WHERE Id in (1,2) AND DisplayState = 1 ORDER BY IFNULL(NULLIF(ClosePrice, 0), ListPrice) DESC,Id DESC limit 0, 20;",
                Flat(new QueryBuilder().GenerateSearchQueryForIds(new List<int> { 1, 2 }, true, SortField.Price, SortOrder.Desc, 0, 20)));
            // The list detail query joins overrides onto each listing and keeps only IDX listings.
            Assert.EndsWith("LEFT JOIN RealEstate_ListingOverride ov ON ov.ListingId = l.ListingId WHERE l.ListingId in (7,8) AND l.IDX = 1 AND DisplayState = 1", Flat(new QueryBuilder().GenerateListDetailQuery(new List<int> { 7, 8 })));
            var single = new QueryBuilder();
            Assert.Contains("@ListingId", single.GenerateSingleDetailQuery(42));
            // The id is bound as the ListingId parameter rather than written into the SQL.
            Assert.Equal(42, single.ParameterValues["ListingId"]);
            // Reusing the same builder for a different id throws.
            Assert.Throws<ArgumentException>(() => single.GenerateSingleDetailQuery(43));
        }

        [Fact]
        public void EmptyIdListMatchesNoListing()
        {
            // An empty id list is written as (-1), so the IN list is never empty, which would be
            // invalid SQL.
            Assert.EndsWith("WHERE l.ListingId in (-1) AND l.IDX = 1 AND DisplayState = 1", Flat(new QueryBuilder().GenerateListDetailQuery(new List<int>())));
            Assert.Contains("WHERE Id in (-1)", Flat(new QueryBuilder().GenerateSearchQueryForIds(new List<int>())));
        }
    }
}
