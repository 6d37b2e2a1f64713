/*
 * Holds the settings for one structured search. DCTMSearchResult reads them in its constructor to
 * build the query, and again on every page fetch, where ResultSetCount sets the page size and Type
 * decides which extra properties are loaded. Every property except Type is an unchecked
 * pass-through.
 */
using System;


namespace Adobe.FM.Documentum.Connector
{
    /// <summary>
    /// Implements the DCTMSearchParam interface
    /// </summary>
    /// <see cref="Adobe.FM.Documentum.Connector.IDCTMSearchParam">
    /// </see>
    class DCTMSearchParam : IDCTMSearchParam
    {
        /// <summary>
        /// Stays null until Type is assigned. While it is null, the query gets no object type and
        /// DCTMSearchResult loads specific properties for each returned object.
        /// </summary>
        private IDCTMType m_objdctmType;
        private bool m_bIncludeHidden;
        private bool m_bIsDatabaseSearch;
        private bool m_bIncludeAllVersions;
        private DCTM_DATE_FORAMT m_kDateFormat;
        /// <summary>
        /// Enumerated as IDCTMSearchScope items when the query scopes are built. Null means no
        /// scopes are added.
        /// </summary>
        private IDCTMCollection m_objSearchScopes;
        private IDCTMSearchExpressionSet m_objRootExpression;
        /// <summary>
        /// Page size used by DCTMSearchResult. It is not range-checked anywhere in this class.
        /// </summary>
        private int m_nMResultSetCount;

        /// <summary>
        /// Constructs DCTMSearchParam instance with following defaults.
        /// 1. IncludeHidden is false.
        /// 2. IncludeAllVersions is false.
        /// 3. DateFormat is MM_DD_YYYY.
        /// </summary>
        public DCTMSearchParam()
        {
            m_bIncludeHidden = m_bIncludeAllVersions = m_bIsDatabaseSearch = false;
            // A fresh instance therefore pages search results 500 at a time.
            m_nMResultSetCount = DCTMConstants.QUERY_MAX_RESULT;
            m_kDateFormat = DCTM_DATE_FORAMT.MM_DD_YYYY;
        }

        public IDCTMType Type
        {
            get
            {
                return m_objdctmType;
            }
            // Assigning null throws INVALID_PARAMETERS, so the only way to search without a type
            // is never to assign Type.
            set
            {
                m_objdctmType = value;
                if (m_objdctmType == null)
                {
                    throw new DCTMException(DCTM_ERROR.INVALID_PARAMETERS, "");
                }
            }
        }

        public bool IncludeHidden
        {
            get
            {
                return m_bIncludeHidden;
            }
            set
            {
                m_bIncludeHidden = value;
            }
        }

        public bool IncludeAllVersions
        {
            get
            {
                return m_bIncludeAllVersions;
            }
            set
            {
                m_bIncludeAllVersions = value;
            }
        }

        public bool IsDatabaseSearch
        {
            get
            {
                return m_bIsDatabaseSearch;
            }
            set
            {
                m_bIsDatabaseSearch = value;
            }
        }

        public DCTM_DATE_FORAMT DateFormat
        {
            get
            {
                return m_kDateFormat;
            }
            set
            {
                m_kDateFormat = value;
            }
        }

        public IDCTMCollection SearchScopes
        {
            get
            {
                return m_objSearchScopes;
            }
            set
            {
                m_objSearchScopes = value;
            }
        }

        public IDCTMSearchExpressionSet RootExpression
        {
            get
            {
                return m_objRootExpression;
            }
            set
            {
                m_objRootExpression = value;
            }
        }

        /// <summary>
        /// DCTMSearchResult reads this live on every page. Changing it between Next calls changes
        /// both the page step and the full-page test in MoreResults.
        /// </summary>
        public int ResultSetCount
        {
            get
            {
                return m_nMResultSetCount;
            }
            set
            {
                m_nMResultSetCount = value;
            }
        }
    } 
}
