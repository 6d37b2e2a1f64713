namespace Adobe.FM.Documentum.Connector
{
    class DCTMFullTextSearchExpression : IDCTMFullTextSearchExpression
    {
        /// <summary>
        /// Constructor with direct specification of the full text search expression
        /// </summary>
        /// <param name="strValue"></param>
        public DCTMFullTextSearchExpression(string strValue)
        {
            if (strValue == null)
            {
                throw new DCTMException(DCTM_ERROR.INVALID_PARAMETERS, "");
            }
            m_strValue = strValue;
        }

        /// <summary>
        /// Get the full text search string
        /// </summary>
        public string AttributeValue
        {
            get
            {
                return m_strValue;
            }
        }

        private string m_strValue;
    }
}
