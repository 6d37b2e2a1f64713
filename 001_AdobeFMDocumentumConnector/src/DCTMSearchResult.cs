/*
 * Runs a paged structured search against one repository through the search service and turns each
 * page of returned data objects into connector objects. The constructor validates its inputs and
 * stores the repository and parameters before calling Init. Init reads the repository name and
 * copies the type, flags, date format, scopes and paging limits into the query and execution
 * objects. Callers then alternate MoreResults and Next. Each Next reuses the same query and
 * execution objects, advancing the start index and passing along the query id from the last
 * result. That last QueryResult is the only state kept between pages, and it also drives
 * MoreResults.
 */
using System;
using System.Collections.Generic;

using Emc.Documentum.FS.DataModel.Core;
using Emc.Documentum.FS.Services.Search;
using Emc.Documentum.FS.DataModel.Core.Search;
using Emc.Documentum.FS.DataModel.Core.Context;
using Emc.Documentum.FS.Services.Core;
using Emc.Documentum.FS.DataModel.Core.Content;
using Emc.Documentum.FS.DataModel.Core.Query;
using Emc.Documentum.FS.Runtime;
using Emc.Documentum.FS.Runtime.Context;
using Emc.Documentum.FS.DataModel.Core.Profiles;

namespace Adobe.FM.Documentum.Connector
{
    /// <summary>
    /// Implements the DCTMSearchResult interface
    /// </summary>
    /// <see cref="Adobe.FM.Documentum.Connector.IDCTMSearchResult">
    /// See IDCTMSearchResult
    /// </see>
    class DCTMSearchResult : IDCTMSearchResult
    {
        private StructuredQuery m_objSQuery = null;

        /// <summary>
        /// Null until the first Next runs the query. MoreResults treats null as more to fetch, and
        /// Next treats it as the first page.
        /// </summary>
        private QueryResult m_objQueryResult = null;

        private QueryExecution m_objQueryExecution = null;

        private IDCTMSearchParam m_objSearchParam = null;

        private DCTMRepository m_objDCTMRepository = null;

        /// <summary>
        /// Constructs DCTMSearchResult instance
        /// </summary>
        /// <param name="dctmSearchParam">
        /// Search parameters
        /// </param>
        /// <param name="objExpressionSet">
        /// Root ExpressionSet instance
        /// </param>
        /// <param name="dctmRep">
        /// DCTMREpository instance
        /// </param>
        /// <exception cref="Adobe.FM.Documentum.Connector.Exception::DCTM_ERROR.INVALID_PARAMETERS">
        /// If any of the above are passed as null
        /// </exception>
        public DCTMSearchResult(IDCTMSearchParam dctmSearchParam,
                                  ExpressionSet objExpressionSet,
                                  DCTMRepository dctmRep)
        {
            if ((dctmRep == null) || (objExpressionSet == null) || (dctmSearchParam == null))
                throw new DCTMException(DCTM_ERROR.INVALID_PARAMETERS, "");

            m_objSQuery = new StructuredQuery();
            m_objQueryExecution = new QueryExecution();
            m_objDCTMRepository = dctmRep;
            m_objSearchParam = dctmSearchParam;

            // Init must run after the fields above are set, since it reads Repository and SQuery.
            Init(dctmSearchParam, objExpressionSet);
        }

        /// <summary>
        /// Returns true if more search results can be fetched, false otherwise
        /// </summary>
        public bool MoreResults
        {
            get
            {
                // True before any fetch. After a fetch, true only when the service reports more
                // results and the last page was full. With ResultSetCount 500, a page of 500 with
                // HasMoreResults continues, while a page of 320 stops even if HasMoreResults is
                // true.
                return (SearchResult == null) || (SearchResult.QueryStatus.HasMoreResults
                                              && (SearchResult.DataObjects.Count == m_objSearchParam.ResultSetCount));
            }
        }

        /// <summary>
        /// Returns next set of search objects (equal to resultset count set before)
        /// </summary>
        /// <see cref="Adobe.FM.Documentum.Connector.IDCTMObject">
        /// See IDCTMObject
        /// </see>
        /// <exception cref="Adobe.FM.Documentum.Connector.Exception::DCTM_ERROR">
        /// If search cannot be performed
        /// </exception>        
        public IDCTMObjects Next
        {
            get
            {
                DCTMObjects dctmObjects = new DCTMObjects();
                try
                {
                    // Once results are exhausted, Next returns an empty collection rather than
                    // throwing, so a caller can loop until Count is zero.
                    if (!MoreResults)
                    {
                        //Returning empty objects
                        return dctmObjects;
                    }

                    // On later pages, the start index and the per-source cap both grow by one
                    // page, and the previous result's query id is passed with them. With 500 per
                    // page, the first call uses 0 and 500, the second 500 and 1000, and the third
                    // 1000 and 1500.
                    if (SearchResult != null)
                    { // Next set of results
                        SQExecution.QueryId = SearchResult.QueryId;
                        SQExecution.StartingIndex += MaxResultCount;
                        SQExecution.MaxResultPerSource += MaxResultCount;
                    }

                    //Property profile and options
                    PropertyProfile profile = new PropertyProfile();
                    // Only the listed properties are returned. The list is a copy of
                    // COMPLETE_OBJECT_ATTRIBUTE_LIST, so adding is_private below leaves the shared
                    // array unchanged.
                    profile.FilterMode = PropertyFilterMode.SPECIFIED_BY_INCLUDE;
                    profile.IncludeProperties = new List<string>(DCTMConstants.COMPLETE_OBJECT_ATTRIBUTE_LIST);
                    if ((m_objSearchParam.Type != null) && m_objSearchParam.Type.IsCabinet)
                    {
                        profile.IncludeProperties.Add(DCTMConstants.ATTR_IS_PRIVATE);
                    }
                    OperationOptions operationOptions = new OperationOptions();
                    operationOptions.PropertyProfile = profile;

                    // Execute the query
                    m_objQueryResult = Repository.SearchService.Execute(SQuery, SQExecution, operationOptions);
                    // Only the first status entry is checked, which matches the single repository
                    // Init adds to the query. An error status becomes a FAILURE exception carrying
                    // the service's message.
                    if (m_objQueryResult.QueryStatus.RepositoryStatusInfos[0].Status == Emc.Documentum.FS.DataModel.Core.Query.Status.ERROR)
                    {
                        throw new DCTMException(DCTM_ERROR.FAILURE, m_objQueryResult.QueryStatus.RepositoryStatusInfos[0].ErrorMessage);
                    }
                    // Convert to DCTMObject collection
                    DCTMObject obj = null;
                    // Converts the page just stored in m_objQueryResult by the Execute call above.
                    foreach (DataObject dxObject in SearchResult.DataObjects)
                    {
                        obj = Repository.BuildDCTMObject(dxObject);
                        // With no type set, each object also loads its specific properties, an
                        // extra per-object step that typed searches skip.
                        if (m_objSearchParam.Type == null)
                        {
                            obj.LoadSpecificProperties();
                        }
                        dctmObjects.Add(obj);
                    }
                }
                catch (Exception ex)
                {
                    // Unwraps one level: when the caught exception has an inner exception, the
                    // caller receives that inner one instead.
                    throw (ex.InnerException != null) ? ex.InnerException : ex;
                }
                return dctmObjects;
            }
        }

        private QueryResult SearchResult
        {
            get
            {
                return m_objQueryResult;
            }
        }

        private DCTMRepository Repository
        {
            get
            {
                return m_objDCTMRepository;
            }
        }

        private StructuredQuery SQuery
        {
            get
            {
                return m_objSQuery;
            }
        }

        private QueryExecution SQExecution
        {
            get
            {
                return m_objQueryExecution;
            }
        }

        /// <summary>
        /// Read from the search parameters at each use rather than cached.
        /// </summary>
        private int MaxResultCount
        {
            get
            {
                return m_objSearchParam.ResultSetCount;
            }
        }

        private void Init(IDCTMSearchParam dctmSearchParam,
                          ExpressionSet objExpressionSet)
        {
            SQuery.AddRepository(Repository.DCTMRepositoryContextInfo.RepositoryName);
            if (dctmSearchParam.Type != null)
            {
                SQuery.ObjectType = dctmSearchParam.Type.Name;
            }
            SQuery.RootExpressionSet = objExpressionSet;

            SQuery.IsIncludeHidden = dctmSearchParam.IncludeHidden;
            SQuery.IsDatabaseSearch = dctmSearchParam.IsDatabaseSearch;
            SQuery.IsIncludeAllVersions = dctmSearchParam.IncludeAllVersions;

            // There is no default branch, so any other DateFormat value leaves SQuery.DateFormat
            // at whatever the new StructuredQuery started with.
            switch (dctmSearchParam.DateFormat)
            {
                case DCTM_DATE_FORAMT.DD_MM_YY:
                    SQuery.DateFormat = "dd/mm/yy";
                    break;
                case DCTM_DATE_FORAMT.MM_DD_YY:
                    SQuery.DateFormat = "mm/dd/yy";
                    break;
                case DCTM_DATE_FORAMT.DD_MM_YYYY:
                    SQuery.DateFormat = "dd/mm/yyyy";
                    break;
                case DCTM_DATE_FORAMT.MM_DD_YYYY:
                    SQuery.DateFormat = "mm/dd/yyyy";
                    break;
            }

            // Each scope is bound to this repository's name and takes its path and descend flag
            // from the caller's scope item. A null collection adds no scopes.
            if (dctmSearchParam.SearchScopes != null)
            {
                RepositoryScope scope = null;
                foreach (IDCTMSearchScope dctmScope in dctmSearchParam.SearchScopes)
                {
                    scope = new RepositoryScope();
                    scope.IsDescend = dctmScope.SearchDescendents;
                    scope.LocationPath = dctmScope.LocationPath;
                    scope.RepositoryName = Repository.DCTMRepositoryContextInfo.RepositoryName;
                    SQuery.Scopes.Add(scope);
                }
            }
            
            // Starts at the first hit, caps the whole search at MAX_SEARCH_RESULT_SET (10000), and
            // sizes the first page at ResultSetCount. Next grows the start index and the
            // per-source cap from these values.
            SQExecution.StartingIndex = 0;
            SQExecution.MaxResultCount = DCTMConstants.MAX_SEARCH_RESULT_SET;
            SQExecution.MaxResultPerSource = dctmSearchParam.ResultSetCount;
        }
    }
}
