using System;

namespace Adobe.FM.Documentum.Connector
{
    /// <summary>
    /// Implements the DCTMSearchCondition interface
    /// </summary>
    /// <see cref="Adobe.FM.Documentum.Connector.IDCTMSearchCondition">
    /// </see>, <see cref="Adobe.FM.Documentum.Connector.Exception::DCTM_ERROR">
    /// </see>
    class DCTMSearchCondition : IDCTMSearchCondition
    {
        private DCTM_SEARCH_CONDITION m_kSearchCondition;

        /// <summary>
        /// Constructs DCTMSearchCondition instance
        /// </summary>
        /// <param name="kSearchCondition">
        /// Search Condition (and/or/not)
        /// </param>
        /// <exception cref="Adobe.FM.Documentum.Connector.Exception::DCTM_ERROR.INVALID_PARAMETERS">
        /// If searchCondition is not defined
        /// </exception>
        public DCTMSearchCondition(DCTM_SEARCH_CONDITION kSearchCondition)
        {
            if (kSearchCondition == DCTM_SEARCH_CONDITION.UNDEFINED)
            {
                throw new DCTMException(DCTM_ERROR.INVALID_PARAMETERS, "");
            }
            m_kSearchCondition = kSearchCondition;
        }

        public DCTM_SEARCH_CONDITION SearchCondition
        {
            get
            {
                return m_kSearchCondition;
            }
        }
    }
}
