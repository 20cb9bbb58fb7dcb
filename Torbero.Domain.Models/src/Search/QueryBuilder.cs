/*
 * Builds SQL text for listing searches and listing detail lookups, and records the values for its
 * named @ placeholders in ParameterValues while doing so. Callers fill the shared state first
 * (StatementSegments, StatusList, GeospatialStatements, OrderingSegments, paging, place) and then
 * call one Generate method. The returned text is complete only together with the parameters
 * gathered during that call. Search queries select from one of two views whose FROM text ends in
 * WHERE, and GenerateSearchBody appends predicates, the spatial filter, ordering and limit after
 * it. Detail queries join Listing to related tables and embed subqueries for remarks, offices,
 * agents and attribution.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text;
using Torbero.Domain.Models.RealEstate;
using Torbero.Utility;
using Newtonsoft.Json;




namespace Torbero.Domain.Models.Search
{
    /// <summary>
    /// Holds the state of one query. Generate methods read the segment lists and paging and also
    /// write into ParameterValues, so one instance builds one query. Several methods use
    /// Dictionary.Add, which throws ArgumentException on a key already present. For example,
    /// calling GenerateSingleDetailQuery and then GenerateHasGalleryQuery on the same instance
    /// throws on "allowOverride".
    /// </summary>
    public class QueryBuilder
    {
        /// <summary>
        /// Maps search-criterion names such as "Listing:Acres" to a column name, a status value or
        /// an SQL expression. ValidateCriterion reads it by criterion Name.
        /// </summary>
        public Dictionary<string, string> ColumnMappings { get; set; }
        /// <summary>
        /// Maps the integer value of a criterion's EvaluationType to the SQL comparison operator
        /// that ValidateCriterion assigns.
        /// </summary>
        public Dictionary<int, string> OperationMappings { get; set; }

        public string DatabaseName { get; set; }
        /// <summary>
        /// Kept as text and appended as "limit 0, N". It applies only when no Paging is set, and is
        /// ignored when null or empty.
        /// </summary>
        public string MaxResults { get; set; }

        public List<string> StatusList { get; set; }
        /// <summary>
        /// Raw SQL fragments. The generators keep only segments whose SetOperator is exactly "AND"
        /// or "OR", emitting all AND segments first and then all OR segments, whatever order they
        /// were added in.
        /// </summary>
        public List<StatementSegment> StatementSegments { get; set; }

        /// <summary>
        /// Spatial criteria whose Value holds comma-separated coordinate text. Only ColumnName
        /// "Polygon" (all of them) and "Rectangle" (the first one) are read.
        /// </summary>
        public List<SearchCriterion> GeospatialStatements { get; set; }
        /// <summary>
        /// Placeholder name (without the @) mapped to its value. It is filled as a side effect of
        /// generation, so callers must read it after the Generate call.
        /// </summary>
        public Dictionary<string, object> ParameterValues { get; set; }
        /// <summary>
        /// Joined with commas into ORDER BY, so the SQL depends on each OrderingSegment's string
        /// form. AddOrderingSegment replaces the whole list.
        /// </summary>
        public List<OrderingSegment> OrderingSegments { get; set; }
        /// <summary>
        /// Set only through AddPlaceContainer. It adds an OR branch for a state and city inside the
        /// spatial filter, and only when the container reports IsValid.
        /// </summary>
        private PlaceContainer PlaceContainer { get; set; }
        /// <summary>
        /// Set through SetPaging. When present it takes precedence over MaxResults in every LIMIT
        /// clause.
        /// </summary>
        private PagingControl Paging { get; set; }
        /// <summary>
        /// When true and at least one polygon exists, the rectangle is left out so that only the
        /// polygons (and an optional place) constrain results.
        /// </summary>
        public bool IgnoreBounds { get; set; }
        /// <summary>
        /// Starts every list empty and builds both mapping dictionaries anew, so each instance can
        /// mutate its own mappings.
        /// </summary>
        public QueryBuilder()
        {
            GeospatialStatements = new List<SearchCriterion>();
            ParameterValues = new Dictionary<string, object>();
            StatementSegments = new List<StatementSegment>();
            OrderingSegments = new List<OrderingSegment>();
            StatusList = new List<string>();

            ColumnMappings = CreateColumnMappings();
            OperationMappings = CreateOperationMappings();
        }

        #region Single Detail Query

        /// <summary>
        /// Selects every detail column for one listing. The WHERE clause is appended straight after
        /// the FROM text returned by BuildSingleDetailConstantSections, which has no WHERE of its
        /// own. Both parameters go in with Add, so this throws if ListingId or allowOverride is
        /// already present.
        /// </summary>
        public string GenerateSingleDetailQuery(int listingId, bool allowOverride = true, ComplianceLevelType complianceLevel = ComplianceLevelType.All)
        {
            var builder = new StringBuilder();
            builder.Append(BuildSingleDetailConstantSections());

            builder.Append("WHERE l.ListingId = @ListingId AND IDX = 1");

            // Only ComplianceLevelType.All adds the DisplayState filter. Every other level leaves
            // it out and returns rows whatever their DisplayState.
            if (complianceLevel == ComplianceLevelType.All)
                builder.AppendLine(" AND DisplayState = 1 ");

            ParameterValues.Add("ListingId", listingId);
            // The column section reads @allowOverride to decide whether the override JSON is
            // returned, so every detail query needs this parameter.
            ParameterValues.Add("allowOverride", allowOverride);

            return builder.ToString();
        }

        #endregion



        #region List Detail Query

        /// <summary>
        /// Same columns as the single-detail query, for a set of ids written as integer literals
        /// into an IN list. The IDX filter comes from BuildListDetailConstantSections.
        /// </summary>
        public string GenerateListDetailQuery(List<int> listingIds, bool allowOverride = true, ComplianceLevelType complianceLevel = ComplianceLevelType.All)
        {
            var builder = new StringBuilder();

            builder.Append(BuildListDetailConstantSections(listingIds));

            if (complianceLevel == ComplianceLevelType.All)
                builder.AppendLine(" AND DisplayState = 1 ");

            ParameterValues.Add("allowOverride", allowOverride);

            return builder.ToString();
        }

        #endregion

        #region Generic Detail Query
        /// <summary>
        /// Detail columns filtered by StatementSegments instead of an id. The indexer assignment
        /// for allowOverride lets the method run again on the same instance without throwing.
        /// </summary>
        public string GenerateGenericDetailQuery(bool allowOverride = true, ComplianceLevelType complianceLevel = ComplianceLevelType.All)
        {
            var builder = new StringBuilder();

            builder.Append(BuildSingleDetailConstantSections());

            ParameterValues["allowOverride"] = allowOverride;

            // AND segments are emitted first, opening the WHERE clause. DisplayState joins that
            // AND chain before the OR segments, as in the search body.
            var andStatements = StatementSegments.Where(x => x.SetOperator == "AND").ToList();
            var first = true;
            foreach (var statementSegment in andStatements)
            {
                // The detail FROM section has no WHERE, so the first AND segment opens the clause
                // and later ones carry their own operator.
                if (first)
                {
                    builder.AppendLine(" WHERE " + statementSegment.Statement + " ");
                    first = false;
                }

                else
                    builder.AppendLine(" " + statementSegment.SetOperator + " " + statementSegment.Statement + " ");
            }

            // If there were no AND segments, first is still true and DisplayState opens the WHERE
            // clause itself.
            if (complianceLevel == ComplianceLevelType.All)
                builder.AppendLine(first ? " WHERE DisplayState = 1 " : " AND DisplayState = 1 ");

            var orStatements = StatementSegments.Where(x => x.SetOperator == "OR").ToList();

            foreach (var statementSegment in orStatements)
            {
                // OR segments are added without parentheses. SQL evaluates AND before OR, so each
                // OR segment is an alternative to the whole chain before it.
                builder.AppendLine(statementSegment.SetOperator + " " + statementSegment.Statement);
            }

            if (OrderingSegments.Count > 0)
            {
                builder.Append(" ORDER BY " + string.Join(",", OrderingSegments) + " ");
            }

            // Example: SetPaging(40, 20) gives " limit 40, 20;". With no paging and MaxResults
            // "500" it gives " limit 0, 500;". With neither, no LIMIT is written.
            if (Paging != null)
                builder.AppendLine(string.Format(" limit {0}, {1};", Paging.Skip, Paging.Take));
            else if (!string.IsNullOrEmpty(MaxResults))
                builder.AppendLine(" limit 0, " + MaxResults + ";");
            return builder.ToString();
        }


        #endregion



        #region Generic Detail Query By Place

        /// <summary>
        /// Turns each non-null address part into an AND segment comparing the lowercased column
        /// with the trimmed, lowercased input. The segments are added to the shared
        /// StatementSegments, so they stay for later calls on the same instance.
        /// </summary>
        public string GenerateGenericDetailQueryByAddress(string state = null, string city = null, string streetAddress = null, bool allowOverride = true, ComplianceLevelType complianceLevel = ComplianceLevelType.All)
        {
            var builder = new StringBuilder();

            builder.Append(BuildSingleDetailConstantSections());

            ParameterValues["allowOverride"] = allowOverride;

            if (state != null)
            {
                StatementSegments.Add(new StatementSegment("LCASE(l.StateAbbrev)=@addressState", "AND"));
                ParameterValues["addressState"] = state.Trim().ToLower();
            }

            if (city != null)
            {
                StatementSegments.Add(new StatementSegment("LCASE(City)=@addressCity", "AND"));
                ParameterValues["addressCity"] = city.Trim().ToLower();
            }

            if (streetAddress != null)
            {
                StatementSegments.Add(new StatementSegment("LCASE(StreetAddress)=@addressStreet", "AND"));
                ParameterValues["addressStreet"] = streetAddress.Trim().ToLower();
            }

            if (complianceLevel == ComplianceLevelType.All)
                ParameterValues["DisplayState"] = 1;

            var andStatements = StatementSegments.Where(x => x.SetOperator == "AND").ToList();
            var first = true;
            // first is still true at this point, so with ComplianceLevelType.All DisplayState
            // always opens the WHERE clause and every address segment follows with AND.
            if (complianceLevel == ComplianceLevelType.All)
            {
                if (first)
                {
                    builder.AppendLine(" WHERE DisplayState = 1 ");
                    first = false;
                }

                else
                    builder.AppendLine(" AND DisplayState = 1 ");
            }
            // With any other compliance level, the first AND segment (for example the state
            // comparison) opens the WHERE clause instead.
            foreach (var statementSegment in andStatements)
            {
                if (first)
                {
                    builder.AppendLine(" WHERE " + statementSegment.Statement + " ");
                    first = false;
                }

                else
                    builder.AppendLine(" " + statementSegment.SetOperator + " " + statementSegment.Statement + " ");
            }

            var orStatements = StatementSegments.Where(x => x.SetOperator == "OR").ToList();

            foreach (var statementSegment in orStatements)
            {
                builder.AppendLine(statementSegment.SetOperator + " " + statementSegment.Statement);
            }


            if (OrderingSegments.Count > 0)
            {
                builder.Append(" ORDER BY " + string.Join(",", OrderingSegments) + " ");
            }

            if (Paging != null)
                builder.AppendLine(string.Format(" limit {0}, {1};", Paging.Skip, Paging.Take));
            else if (!string.IsNullOrEmpty(MaxResults))
                builder.AppendLine(" limit 0, " + MaxResults + ";");
            return builder.ToString();
        }


        #endregion



        /// <summary>
        /// Counts matching rows in the override view or the no-override view. The search body is
        /// always built with ComplianceLevelType.All, whatever level the listing query used.
        /// </summary>
        public string GenerateCountForSearch(bool allowOverrides = true)
        {
            var builder = new StringBuilder();

            builder.Append(" SELECT count(*) ");
            builder.Append(allowOverrides ? MapSearchOverrideFrom() : MapSearchNoOverrideFrom());

            // The count is a single row, so paging is left out of it: a later page would skip it.
            var paging = Paging;
            // Paging is restored afterwards, so the same instance can still produce the paged
            // listing query. MaxResults is not cleared and still adds "limit 0, N".
            Paging = null;
            builder.Append(GenerateSearchBody(ComplianceLevelType.All));
            Paging = paging;
            return builder.ToString();
        }

        /// <summary>
        /// The FROM text ends in WHERE, so the id comparison completes the clause. No DisplayState,
        /// ordering or limit is added here.
        /// </summary>
        public string GenerateSearchQueryForId(int listingId, bool allowOverrides = true)
        {
            var builder = new StringBuilder();
            builder.Append(MapSearchUnCachedColumns());
            builder.Append(allowOverrides ? MapSearchOverrideFrom() : MapSearchNoOverrideFrom());
            builder.Append(string.Format("Id = {0}", listingId));

            return builder.ToString();
        }

        /// <summary>
        /// Applies the optional sort and paging to the instance itself, so they stay on the
        /// instance after the call. Paging is set only when both skip and take are given.
        /// </summary>
        public string GenerateSearchQueryForIds(List<int> listingIds, bool allowOverrides = true, SortField sortColumn = SortField.Default, SortOrder order = SortOrder.Default, int? skip = null, int? take = null, ComplianceLevelType complianceLevel = ComplianceLevelType.All)
        {
            if (sortColumn != SortField.Default)
                AddOrderingSegment(sortColumn, order);

            if (skip != null && take != null)
                SetPaging((int)skip, (int)take);

            // Example: ids [5, 9] give "5,9" and the predicate " Id in (5,9)". An empty list gives
            // an empty string, which is replaced by -1 below.
            var inStatement = string.Join(",", listingIds.Select(x => x.ToString()).ToArray());
            var builder = new StringBuilder();
            builder.Append(MapSearchUnCachedColumns());
            builder.Append(allowOverrides ? MapSearchOverrideFrom() : MapSearchNoOverrideFrom());

            if (string.IsNullOrWhiteSpace(inStatement))
                inStatement = "-1";

            builder.Append(" Id in (" + inStatement + ")");
            if (complianceLevel == ComplianceLevelType.All)
                builder.AppendLine(" AND DisplayState = 1 ");

            if (OrderingSegments.Count > 0)
            {
                builder.Append(" ORDER BY " + string.Join(",", OrderingSegments) + " ");
            }

            if (Paging != null)
                builder.AppendLine(string.Format(" limit {0}, {1}; ", Paging.Skip, Paging.Take));
            else if (!string.IsNullOrEmpty(MaxResults))
                builder.AppendLine(" limit 0, " + MaxResults + "; ");

            return builder.ToString();
        }

        /// <summary>
        /// All map-search columns, filtered by the full search body.
        /// </summary>
        public string GenerateSearchQueryFull(bool allowOverrides = true, ComplianceLevelType complianceLevel = ComplianceLevelType.All)
        {
            var builder = new StringBuilder();

            builder.Append(MapSearchUnCachedColumns());
            builder.Append(allowOverrides ? MapSearchOverrideFrom() : MapSearchNoOverrideFrom());
            builder.Append( GenerateSearchBody(complianceLevel));

            return builder.ToString();

        }
        
        /// <summary>
        /// Only the Id column, with the same filter, ordering and limit as the full query.
        /// </summary>
        public string GenerateSearchQueryIdsOnly(bool allowOverrides = true, ComplianceLevelType complianceLevel = ComplianceLevelType.All)
        {
            var builder = new StringBuilder();

            builder.Append(MapSearchCachedColumns());
            builder.Append(allowOverrides ? MapSearchOverrideFrom() : MapSearchNoOverrideFrom());
            builder.Append(GenerateSearchBody(complianceLevel));

            return builder.ToString();
        }

        /// <summary>
        /// Expects the FROM text to end in "WHERE", so the first AND segment is written without an
        /// operator. The clause order is AND segments, status, DisplayState, spatial, OR segments,
        /// ORDER BY, LIMIT. With no AND segments and no statuses, DisplayState opens the clause.
        /// </summary>
        public string GenerateSearchBody(ComplianceLevelType complianceLevel = ComplianceLevelType.All)
        {
            // first applies to the AND segments only. Later clauses work out their own leading AND
            // from the counts.
            var builder = new StringBuilder();
            var first = true;
            var andStatements = StatementSegments.Where(x => x.SetOperator == "AND").ToList();
            foreach (var statementSegment in andStatements)
            {
                if (first)
                {
                    // The FROM text already ends in WHERE, so the first AND segment is written
                    // bare.
                    builder.AppendLine(statementSegment.Statement);
                    first = false;
                }
                else
                    builder.AppendLine(statementSegment.SetOperator + " " + statementSegment.Statement);
            }

            // The leading AND is requested only when an AND segment precedes it.
            builder.AppendLine(BuildStatusStatement(andStatements.Count > 0));

            // Example: with no AND segments and no statuses this writes "<DisplayState column> = 1
            // " straight after WHERE. Otherwise it writes "AND <DisplayState column> = 1 ".
            if (complianceLevel == ComplianceLevelType.All)
                builder.Append(string.Format($"{(andStatements.Count > 0 || StatusList.Count > 0 ? "AND " : "")}{SearchFields.ListingColumns.DisplayState} = 1 "));

            // The spatial clause needs a leading AND when any earlier predicate was written: an
            // AND segment, a status list, or the DisplayState test.
            builder.AppendLine(DetermineGeospatialType(andStatements.Count > 0 || StatusList.Count > 0 || complianceLevel == ComplianceLevelType.All));

            var orStatements = StatementSegments.Where(x => x.SetOperator == "OR").ToList();

            foreach (var statementSegment in orStatements)
            {
                builder.AppendLine(statementSegment.SetOperator + " " + statementSegment.Statement);
            }


            // ORDER BY and LIMIT come after every predicate, including the OR segments.
            if (OrderingSegments.Count > 0)
            {
                builder.Append(" ORDER BY " + string.Join(",", OrderingSegments) + " ");
            }

            if (Paging != null)
                builder.AppendLine(string.Format(" limit {0}, {1};", Paging.Skip, Paging.Take));
            else if (!string.IsNullOrEmpty(MaxResults))
                builder.AppendLine(" limit 0, " + MaxResults + ";");

            return builder.ToString();
        }

        #region Has Gallery
        /// <summary>
        /// Returns 1 when overrides are allowed, the override row has GalleryUseOverride = 1 and
        /// OverrideGallery is not null. Otherwise it returns whether any Media row exists for the
        /// listing. The LEFT JOIN keeps listings that have no override row. Both parameters go in
        /// with Add.
        /// </summary>
        public string GenerateHasGalleryQuery(int listingId, bool allowOverride = true)
        {
            ParameterValues.Add("allowOverride", allowOverride);
            ParameterValues.Add("listingId", listingId);
            return @"SELECT case when @allowOverride = 1 AND lo.GalleryUseOverride = 1 AND OverrideGallery is not null then 1
                                    else EXISTS(SELECT MediaId
                                                    FROM Media
                                                    WHERE ListingId = l.ListingId
                                                    LIMIT 0, 1) END as HasGallery
                                    FROM Listing l
                                        LEFT JOIN  RealEstate_ListingOverride lo
                                    on l.ListingId = lo.ListingId
                                WHERE l.ListingId = @listingId";
        }


        #endregion

        #region Sql Building

        /// <summary>
        /// Columns for full map-search rows from the view. CONCAT wraps the Showings text in square
        /// brackets. It has no FROM, so one of the FROM methods must follow.
        /// </summary>
        static string MapSearchUnCachedColumns()
        {
            return @"SELECT 
                            Id,
                            MlsListingId,
                            MLS,
                            ListDate,
                            ListPrice,
                            PendingDate,
                            CloseDate,
                            ClosePrice,
                            Latitude,
                            Longitude,
                            MlsId,
                            MLSName,
                            Street,
                            Street2,
                            City,
                            County,
                            State,
                            Zip,
                            Baths,
                            Beds,
                            Acreage,
                            LotSize,
                            Sqft,
                            Price,
                            CONCAT('[',Showings,']') Showings,
                            Gallery,
                            PhotoFolder,
                            Status,
                            StatusName,
                            StatusDate,
                            UpdateDate,
                            PropCategoryId,
                            Cdom,
                            Dom,
                            ShowAddress,
                            ShowMap,
                            VideoTour,
                            VirtualTour,
                            CommunityId
                            ";
        }

        /// <summary>
        /// Only the Id column, used by GenerateSearchQueryIdsOnly.
        /// </summary>
        static string MapSearchCachedColumns()
        {
            return @"SELECT Id 
                    ";
        }

        /// <summary>
        /// Ends in WHERE, so the caller must always append at least one predicate. Used when
        /// overrides are not allowed.
        /// </summary>
        static string MapSearchNoOverrideFrom()
        {
            return @"FROM vwMapSearchNoOverride v
                            WHERE
                    ";
        }

        /// <summary>
        /// Like MapSearchNoOverrideFrom but reads vwMapSearch. Used when allowOverrides is true.
        /// </summary>
        static string MapSearchOverrideFrom()
        {
            return @"FROM vwMapSearch v
                        WHERE 
                    ";
        }
        #region Single Details

        /// <summary>
        /// Joins the detail columns and FROM section into one SELECT with no WHERE. Callers append
        /// the filter.
        /// </summary>
        static string BuildSingleDetailConstantSections()
        {
            var builder = new StringBuilder();
            builder.AppendLine(@"SELECT 
                            " + BuildDetailColumnSection() + @" 
                            " + BuildDetailFromSection() + @" 
                            ");
            return builder.ToString();
        }
        #endregion


        #region List Details

        static string BuildListDetailConstantSections(List<int> listingIds)
        {
            // Example: [12, 30] becomes "12,30", and an empty list becomes "-1". The string is
            // therefore never blank, and the WHERE below is always written.
            var inStatement = listingIds.Any() ? string.Join(",", listingIds.Select(x => x.ToString()).ToArray()) : "-1";
            var builder = new StringBuilder();
            builder.AppendLine(@"SELECT 
                            " + BuildDetailColumnSection() + @" 
                            " + BuildDetailFromSection() + @" ");

            // An empty id list falls back to -1, so no rows match.
            if (!string.IsNullOrWhiteSpace(inStatement))
                builder.AppendLine(" WHERE l.ListingId in (" + inStatement + ") AND l.IDX = 1 ");

            return builder.ToString();
        }

        #endregion


        #region Shared


        static string BuildDetailColumnSection()
        {
            return @"
                   l.ListingId Id,
                   PriceDisplay Price,
                   MlsListingId,
                   Bedrooms Beds,
                   BathsTotal Baths,
                   l.MlsId,
                   l.MlsName MlsTitle,
                   l.MlsAbbreviation MlsName,
                   l.PhotoFolder,
                   m.Disclaimer MlsDisclaimer,
                   m.ListingUpdate as MLSUpdateDate,
                   l.OfferReviewDate,
                   l.StatusCategoryId as 'Status',
                   l.StatusName,
                   StatusDate,
                   l.PropTypeId PropertyType,
                   l.PropertyCategoryId as PropCategoryId,
                   YearBuilt,
                   TaxYearBuilt,
                   GarageSpaces,
                   ParkingSpaces,
                   SquareFootage Sqft,
                   LotSizeSF LotSize,
                   Acreage,
                   BankOwned,
                   ListingModTime LastVerified,
                   ListDate,
                   ListPrice,
                   PendingDate,
                   CDOM,
                   DOM,
                   UpdateDate,
                   CloseDate,
                   ClosePrice,
                   Features,
                   StreetAddress Street,
                   StreetAddress2 Street2,
                   City,
                   l.CountyID,
                   l.CountyName County,
                   l.StateAbbrev State,
                   l.StateName StateName,
                   PostalCode Zip,
                   PostalCodeExt ZipExt,
                   l.Latitude,
                   l.Longitude,
                   BuildingName,
                   HOADues,
                   PropertyTax,
                   TaxID,
                   ElementarySchoolId,
                   MiddleSchoolId,
                   HighSchoolId,
                   ElementarySchool,
                   MiddleSchool,
                   HighSchool,
                   SchoolDistrict,
                   FirePlaces,
                   VirtualTour,
                   VideoTour,
                   CommunityId,
                   sc.Code as ShortCode,
                   IFNULL(ListingUTCAddTime, ListingAddTime) as DbAddTime,
                   CONCAT(City, ' Area ', pt.PropTypeName) as Title,
                   ShowAddress,
                   ShowMap,
                   (SELECT r.Remark FROM Remarks r where r.ListingId = l.ListingId and RemarkTypeId = 1 LIMIT 1) as PublicRemarks,
                   (SELECT r.Remark FROM Remarks r where r.ListingId = l.ListingId and RemarkTypeId = 2 LIMIT 1) as PrivateRemarks,
                   (SELECT r.Remark FROM Remarks r where r.ListingId = l.ListingId and RemarkTypeId = 4 LIMIT 1) as ShowingInstructions,
                   EXISTS (SELECT OpenHouseId FROM OpenHouse WHERE ListingId = l.ListingId AND Active = 1 AND UtcEnd > utc_timestamp() limit 1) OpenHouseCount,
                   EXISTS (SELECT ListingHistoryId FROM ListingHistory where ListingId = l.ListingId limit 0,1) as ListingActivityCount,
                   EXISTS (SELECT MediaId FROM Media WHERE ListingId = l.ListingId limit 0,1) as 'MediaCount',
                  
                   (select o.OfficeName from ListingOffice lo JOIN Office o ON o.OfficeId = lo.OfficeId where lo.ListingId = l.ListingId order by lo.ListingOfficeTypeID limit 1) as OfficeName,
                   (SELECT a.TorberoId FROM ListingAgent la join Agent a on la.AgentId = a.AgentId where la.ListingId = l.ListingId AND la.ListingAgentTypeId = 1 LIMIT 1) as TorberoBroker1,
                   (SELECT a.TorberoId FROM ListingAgent la join Agent a on la.AgentId = a.AgentId where la.ListingId = l.ListingId AND la.ListingAgentTypeId = 2 LIMIT 1) as TorberoBroker2,
                   (SELECT la.TeamId FROM ListingAgent la join Agent a on la.AgentId = a.AgentId where la.ListingId = l.ListingId AND la.ListingAgentTypeId = 1 LIMIT 1) as TorberoBrokerTeamId1,
                   (SELECT la.TeamId FROM ListingAgent la join Agent a on la.AgentId = a.AgentId where la.ListingId = l.ListingId AND la.ListingAgentTypeId = 2 LIMIT 1) as TorberoBrokerTeamId2,
                   (CASE WHEN ( @allowOverride = 1 ) THEN ov.Value ELSE '' END) as JsonValue,
                   (CASE WHEN (ov.id IS NULL) THEN 0 ELSE 1 END) HasOverride,

                   (CASE WHEN l.StatusCategoryId = 4 AND EXISTS (SELECT o.OfficeName FROM Office o Join ListingOffice lo on o.OfficeID = lo.OfficeID where lo.ListingID = l.ListingId AND lo.ListingOfficeTypeID = 3 LIMIT 1 )
	                    THEN CONCAT((SELECT IF(ac.AttributionContact is null, o.OfficeName, CONCAT(o.OfficeName, ' ', ac.AttributionContact)) FROM Office o JOIN ListingOffice lo on lo.OfficeId = o.OfficeId Join vwAttributionContact ac on ac.ListingId = lo.ListingId WHERE lo.ListingID = l.ListingId AND lo.ListingOfficeTypeID = 1 LIMIT 1), ' and ', (SELECT o.OfficeName FROM Office o Join ListingOffice lo on o.OfficeID = lo.OfficeID where lo.ListingID = l.ListingId AND lo.ListingOfficeTypeID = 3 LIMIT 1))
		                ELSE (SELECT IF(ac.AttributionContact is null, o.OfficeName, CONCAT(o.OfficeName, ' ', ac.AttributionContact)) FROM Office o JOIN ListingOffice lo on lo.OfficeId = o.OfficeId Join vwAttributionContact ac on ac.ListingId = lo.ListingId WHERE lo.ListingID = l.ListingId AND lo.ListingOfficeTypeID = 1 LIMIT 1)
	                END ) as CourtesyOf 
                ";
        }

        /// <summary>
        /// The inner joins drop listings that lack a ListingFeatures, Mls or PropType row.
        /// ShortCode and override rows are optional through LEFT JOIN.
        /// </summary>
        static string BuildDetailFromSection()
        {
            return @"FROM Listing l 
                  INNER JOIN ListingFeatures lf  ON l.ListingId = lf.ListingId
                  INNER JOIN Mls m   ON m.MlsId = l.MlsId
                  INNER JOIN PropType pt ON pt.PropTypeId = l.PropTypeId
                  LEFT JOIN ShortCode sc   ON sc.ListingID = l.ListingID
                  LEFT JOIN RealEstate_ListingOverride ov  ON ov.ListingId = l.ListingId";
        }

        /// <summary>
        /// Builds the spatial filter appended after the status clause, as " AND ( box [AND
        /// (polygons)] [OR place] ) ", its AND left out when nothing precedes it. When IgnoreBounds is set and polygons exist, the rectangle
        /// is dropped so that only the polygons constrain results.
        /// </summary>
        private string DetermineGeospatialType(bool andRequired)
        {
            var builder = new StringBuilder();
            // Every polygon criterion is used, but only the first rectangle.
            var polygons = GeospatialStatements.Where(x => x.ColumnName == "Polygon").ToList();

            var rectangle = GeospatialStatements.FirstOrDefault(x => x.ColumnName == "Rectangle");
            string boundingBox = null;
            // The box is built unless IgnoreBounds is set and polygons exist. So IgnoreBounds has
            // no effect when there are no polygons.
            if (!IgnoreBounds)
            {
                boundingBox = CreateBoundingBox(rectangle);
            }
            else if (!polygons.Any())
            {
                boundingBox = CreateBoundingBox(rectangle);
            }

            // With no polygon and no usable box, no spatial predicate is written at all, and the
            // place container is ignored.
            if (polygons.Count == 0 && string.IsNullOrEmpty(boundingBox))
                return string.Empty;


            builder.Append(andRequired ? " AND ( " : " ( ");
            if (!string.IsNullOrEmpty(boundingBox))
                builder.AppendLine(boundingBox);

            if (polygons.Any())
            {
                // Polygons need an inner AND only when a box precedes them. Example: box plus two
                // polygons gives " AND ( <box test> AND ( <p1 test> OR <p2 test>) ) ".
                var polygonData = CreatePolygon(polygons, !string.IsNullOrEmpty(boundingBox));
                if (polygonData != null)
                {
                    builder.AppendLine(polygonData);
                }
            }

            // The place branch is ORed inside the parentheses. Because AND binds first, a listing
            // in the place's state and city inside the box matches even when it lies outside every
            // polygon. With IgnoreBounds and no box, any listing in that city with a location
            // matches.
            if (!string.IsNullOrEmpty(boundingBox) && PlaceContainer != null && PlaceContainer.IsValid)
                builder.Append(GeneratePlaceStatement(boundingBox));
            else if (PlaceContainer != null && PlaceContainer.IsValid && IgnoreBounds)
            {
                builder.Append(GeneratePlaceStatementNoBox());
            }
            builder.Append(" ) ");
            return builder.ToString();
        }



        private string BuildStatusStatement(bool andRequired)
        {
            if (StatusList.Count == 0)
                return null;

            var sb = new StringBuilder();
            var first = true;
            var index = 0;
            foreach (var item in StatusList)
            {
                var parameterName = "status" + index++;
                ParameterValues[parameterName] = item;
                if (first)
                {
                    sb.Append("@" + parameterName);
                    first = false;
                }
                else
                    sb.Append(",@" + parameterName);
            }

            var keyWord = " ";
            if (andRequired)
                keyWord += " AND ";
            keyWord += string.Format(" {0} IN ({1}) ", SearchFields.ListingColumns.Status.ColumnName, sb);
            return keyWord;
        }



        /// <summary>
        /// A missing rectangle criterion passes null on and produces no box.
        /// </summary>
        private static string CreateBoundingBox(SearchCriterion rectangle)
        {
            return CreateBoundingBox(rectangle?.Value);
        }

        private string CreatePolygon(IEnumerable<SearchCriterion> polygons, bool andRequired)
        {
            var polygonList = polygons.Select(polygon => polygon.Value).ToList();
            return CreatePolygons(polygonList, andRequired);
        }

        /// <summary>
        /// Expects "longitude latitude,longitude latitude" for the top-left and bottom-right
        /// corners. "0 0,0 0" and null mean no box. Text without a comma, or a corner without a
        /// space, throws IndexOutOfRangeException. Example: "-100 40,-90 35" yields POLYGON((-100
        /// 35, -90 35, -90 40, -100 40, -100 35)).
        /// </summary>
        private static string CreateBoundingBox(string rectangle)
        {
            if (rectangle == null || rectangle == "0 0,0 0")
                return null;
            var tagCoordinate = rectangle.Split(',');
            var topLeft = tagCoordinate[0].Split(' ');
            var bottomRight = tagCoordinate[1].Split(' ');
            var lat1 = bottomRight[1];
            var long1 = bottomRight[0];
            var long2 = topLeft[0];
            var lat2 = topLeft[1];
            // The corners are passed as latitude, longitude pairs because CreatePolygon swaps each
            // pair back into "longitude latitude" order.
            var coordinates = CreatePolygon(new[]
            {
                //EX: -100 40,-90 35
                lat1, long2, //x1,y1
                lat1, long1, //x2,y1
                lat2, long1, //x2,y2
                lat2, long2  //x1,y2
            });

            return " " + ContainsPolygonStatement(coordinates) + " ";
        }

        /// <summary>
        /// Wraps one GEOGRAPHY_CONTAINS test per polygon in parentheses joined with OR. With
        /// IgnoreBounds set, no leading AND is written, since no box precedes it. Returns null for
        /// an empty list.
        /// </summary>
        private string CreatePolygons(IEnumerable<string> polygons, bool andRequired)
        {
            polygons = polygons.ToList();
            if (!polygons.Any())
                return null;
            var builder = new StringBuilder();
            if (IgnoreBounds)
            {
                builder.Append(" ( ");
            }
            else
            {
                builder.Append(andRequired ? " AND ( " : " ( ");
            }

            var polygonExprs = polygons
                .Select(polygon => CreatePolygon(polygon))
                .Select(polygonData => ContainsPolygonStatement(polygonData));

            var polygonSegment = string.Join(" OR ", polygonExprs);
            builder.Append(polygonSegment);
            return $"{builder}) ";
        }

        /// <summary>
        /// The criterion value is a flat comma list of alternating latitude and longitude numbers.
        /// </summary>
        private static string CreatePolygon(string polygon)
        {
            return CreatePolygon(polygon.Split(','));
        }

        /// <summary>
        /// Returns null for an odd count or any value that is not a number. NumberStyles.Float
        /// accepts surrounding spaces, so "40, -100" parses. Numbers are rewritten with the
        /// invariant round-trip format. Example: "1,2,3,4,5,6" gives POLYGON((2 1, 4 3, 6 5, 2 1)),
        /// where each pair is swapped and the ring is closed with the first point.
        /// </summary>
        private static string CreatePolygon(IList<string> values)
        {
            if (values.Count % 2 != 0)
                return null;
            var numbers = new string[values.Count];
            for (var i = 0; i < values.Count; i++)
            {
                if (!double.TryParse(values[i], NumberStyles.Float, CultureInfo.InvariantCulture, out var number))
                    return null;
                numbers[i] = number.ToString("R", CultureInfo.InvariantCulture);
            }
            // Index 0 is appended after the last pair so that the first point closes the ring.
            var tr = Enumerable.Append(Enumerable.Range(0, numbers.Length / 2), 0)
                .Select(i => numbers[i * 2 + 1] + " " + numbers[i * 2]);
            //The first point is repeated as the last point to close the ring
            var coordinates = string.Join(", ", tr);
            return "POLYGON((" + coordinates + "))";
        }

        /// <summary>
        /// Puts the polygon text in double quotes and tests it against the listing's geography
        /// location column.
        /// </summary>
        private static string ContainsPolygonStatement(string polygonData)
        {
            return "GEOGRAPHY_CONTAINS(\"" + polygonData + "\", " + SearchFields.ListingColumns.GeogLocation + ")";
        }

        /// <summary>
        /// Leaves the criterion untouched only when both ComparisonOperator and ColumnName are
        /// already set. Otherwise it overwrites both from the mappings, even one that was already
        /// set. An unknown Name or EvaluationType throws KeyNotFoundException. It returns the same
        /// instance it mutated.
        /// </summary>
        public SearchCriterion ValidateCriterion(SearchCriterion criterion)
        {
            if (!string.IsNullOrEmpty(criterion.ComparisonOperator) && !string.IsNullOrEmpty(criterion.ColumnName))
                return criterion;

            ////Map Column Name
            criterion.ColumnName = ColumnMappings[criterion.Name];

            ////Map Comparison Operator
            criterion.ComparisonOperator = OperationMappings[(int)criterion.EvaluationType];
            return criterion;
        }

        /// <summary>
        /// The values are column names from Listing property names or SearchFields constants,
        /// status values, a literal "Off Market", and for SoldDays an expression counting days from
        /// the close date to today.
        /// </summary>
        static Dictionary<string, string> CreateColumnMappings()
        {
            return new Dictionary<string, string>
            {
                {"Listing:Acres", nameof(Listing.Acreage)},
                {"Listing:BankedOwned", nameof(Listing.BankOwned)},
                {"Listing:Bathrooms", nameof(Listing.Baths)},
                {"Listing:Bedrooms", nameof(Listing.Beds)},
                {"Listing:CDOM", nameof(Listing.CumulativeDaysOnMarket)},
                {"Listing:DbAddTime", nameof(Listing.DbAddTime)},
                {"Listing:Garage", nameof(Listing.Garage)},
                {"Listing:GarageOrParkingSpaces", nameof(Listing.GarageSpaces)},
                {"Listing:ListDate", nameof(Listing.ListDate)},
                {"Listing:ListPrice", nameof(Listing.ListPrice)},
                {"Listing:LivingArea", nameof(Listing.Sqft)},
                {"Listing:Mls", SearchFields.ListingColumns.Mls},
                {"Listing:OpenHouse", SearchFields.ListingColumns.OpenHouse},
                {"Listing:Price", nameof(Listing.Price)},
                {"Listing:PropertyType", SearchFields.ListingColumns.PropertyType},
                {"Listing:SoldDays", $"DATEDIFF(CURDATE(),{SearchFields.ListingColumns.CloseDate})"},
                {"Listing:ShortSale", SearchFields.ListingColumns.ShortSale},
                {"Listing:Stories", SearchFields.ListingColumns.Stories},
                {"Listing:View", SearchFields.ListingColumns.View},
                {"Listing:Waterfront", SearchFields.ListingColumns.Waterfront},
                {"Listing:YearBuilt", nameof(Listing.YearBuilt)},
                {"Listing:Status:Active", SearchFields.ListingColumns.Status.Active},
                {"Listing:Status:OffMarket", "Off Market"},
                {"Listing:Status:Pending", SearchFields.ListingColumns.Status.Pending},
                {"Listing:Status:Sold", SearchFields.ListingColumns.Status.Sold},
                {"Common:MaxResults", SearchFields.ListingColumns.MaxResults},
                {"GeoSpatial:Area:Rectangle", SearchFields.ListingColumns.Rectangle},
                {"GeoSpatial:Area:Polygon", SearchFields.ListingColumns.Polygon}
            };
        }

        /// <summary>
        /// Keyed by the integer value of EvaluationType. A value outside 0–4 has no entry and makes
        /// ValidateCriterion throw.
        /// </summary>
        static Dictionary<int, string> CreateOperationMappings()
        {
            return new Dictionary<int, string>
            {
                {0, "="},
                {1, "<="},
                {2, ">="},
                {3, "BETWEEN"},
                {4, "IN"},
            };
        }

        /// <summary>
        /// Replaces any earlier place and validates it at once, because the spatial clause reads
        /// only its IsValid flag.
        /// </summary>
        public void AddPlaceContainer(string value)
        {
            PlaceContainer = new PlaceContainer(value);
            ValidatePlace();
        }

        public void ValidatePlace()
        {
            PlaceContainer?.Validate();
        }

        /// <summary>
        /// Returns null when no valid place is set. Otherwise it writes an OR branch that matches
        /// the place's state and city exactly and repeats the bounding-box test, so place matches
        /// stay within the box.
        /// </summary>
        public string GeneratePlaceStatement(string boundingBox)
        {
            if (PlaceContainer == null || !PlaceContainer.IsValid)
                return null;
            ParameterValues["placeState"] = PlaceContainer.StateName;
            ParameterValues["placeCity"] = PlaceContainer.CityName;
            var builder = new StringBuilder();
            builder.Append(" OR ");
            builder.Append(@"( State = @placeState AND City = @placeCity AND " + boundingBox + ") ");
            return builder.ToString();
        }
        /// <summary>
        /// Variant for when the box was dropped: it matches the place's state and city and requires
        /// a non-null GeogLocation instead of the box test.
        /// </summary>
        public string GeneratePlaceStatementNoBox()
        {
            if (PlaceContainer == null || !PlaceContainer.IsValid)
                return null;
            ParameterValues["placeState"] = PlaceContainer.StateName;
            ParameterValues["placeCity"] = PlaceContainer.CityName;
            var builder = new StringBuilder();
            builder.Append(" OR ");
            builder.Append(@"( State = @placeState AND City = @placeCity AND GeogLocation IS NOT NULL) ");
            builder.Append(@" ");
            return builder.ToString();
        }

        /// <summary>
        /// Skip is the row offset and Take the row count in the " limit skip, take" clause. A later
        /// call replaces the earlier paging.
        /// </summary>
        public void SetPaging(int skip, int take)
        {
            Paging = new PagingControl(skip, take);
        }

        /// <summary>
        /// Replaces OrderingSegments with the keys for one sort field. Each field ends with Id as a
        /// tie-breaker so that paging stays stable between equal keys. A sort order other than Asc
        /// or Desc leaves the direction empty, which gives the database default. A field without a
        /// case, such as Default, clears the ordering.
        /// </summary>
        public void AddOrderingSegment(SortField sortField, SortOrder sortOrder)
        {
            var sortOrderStr = String.Empty;
            switch (sortOrder)
            {
                case SortOrder.Asc:
                    sortOrderStr = "ASC";
                    break;
                case SortOrder.Desc:
                    sortOrderStr = "DESC";
                    break;
            }

            var orderingSegments = new List<OrderingSegment>();
            switch (sortField)
            {
                case SortField.Baths:
                    {
                        orderingSegments.Add(new OrderingSegment(nameof(Listing.Baths), sortOrderStr));
                        orderingSegments.Add(new OrderingSegment(nameof(Listing.Id), sortOrderStr));
                        break;
                    }

                case SortField.Beds:
                    {
                        orderingSegments.Add(new OrderingSegment(nameof(Listing.Beds), sortOrderStr));
                        orderingSegments.Add(new OrderingSegment(nameof(Listing.Id), sortOrderStr));
                        break;
                    }

                case SortField.ListDate:
                    {
                        orderingSegments.Add(new OrderingSegment(nameof(Listing.ListDate), sortOrderStr));
                        orderingSegments.Add(new OrderingSegment(nameof(Listing.Id), sortOrderStr));
                        break;
                    }

                case SortField.LotSize:
                    {
                        // Lot size sorts by Acreage first, and then by LotSize for listings with
                        // equal acreage.
                        orderingSegments.Add(new OrderingSegment(nameof(Listing.Acreage), sortOrderStr));
                        orderingSegments.Add(new OrderingSegment(nameof(Listing.LotSize), sortOrderStr));
                        orderingSegments.Add(new OrderingSegment(nameof(Listing.Id), sortOrderStr));
                        break;
                    }

                case SortField.Price:
                    {
                        // Sorts by ClosePrice unless it is null or 0, and then falls back to
                        // ListPrice. For example, a sold listing with ClosePrice 0 sorts by its
                        // ListPrice.
                        orderingSegments.Add(new OrderingSegment("IFNULL(NULLIF(ClosePrice, 0), ListPrice)", sortOrderStr));
                        orderingSegments.Add(new OrderingSegment(nameof(Listing.Id), sortOrderStr));
                        break;
                    }

                case SortField.Sqft:
                    {
                        orderingSegments.Add(new OrderingSegment(nameof(Listing.Sqft), sortOrderStr));
                        orderingSegments.Add(new OrderingSegment(nameof(Listing.Id), sortOrderStr));
                        break;
                    }

                case SortField.Status:
                    {
                        orderingSegments.Add(new OrderingSegment(nameof(Listing.StatusName), sortOrderStr));
                        orderingSegments.Add(new OrderingSegment(nameof(Listing.Id), sortOrderStr));
                        break;
                    }

                case SortField.Zip:
                    {
                        orderingSegments.Add(new OrderingSegment(nameof(Listing.Zip), sortOrderStr));
                        orderingSegments.Add(new OrderingSegment(nameof(Listing.Id), sortOrderStr));
                        break;
                    }
            }

            OrderingSegments = orderingSegments;
        }
        #endregion
        #endregion
    }
}
