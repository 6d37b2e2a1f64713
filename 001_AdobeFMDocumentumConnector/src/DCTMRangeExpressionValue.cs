namespace Adobe.FM.Documentum.Connector
{
    /// <summary>
    /// This class implements IDCTMRangeExpressionValue
    /// </summary>
    internal class DCTMRangeExpressionValue : IDCTMRangeExpressionValue
    {
        private string m_strFromVal;
        private string m_strToVal;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="strFromVal">from string value</param>
        /// <param name="strToVal">to string value</param>
        public DCTMRangeExpressionValue(string strFromVal, string strToVal)
        {
            if (strFromVal == null || strToVal == null)
            {
                throw new DCTMException(DCTM_ERROR.INVALID_PARAMETERS, "");
            }

            m_strFromVal = strFromVal;
            m_strToVal = strToVal;
        }

        #region IDCTMRangeExpressionValue Members

        /// <summary>
        /// From string value
        /// </summary>
        public string From
        {
            get
            {
                return m_strFromVal;
            }
        }

        /// <summary>
        /// To string value
        /// </summary>
        public string To
        {
            get
            {
                return m_strToVal;
            }
        }
        #endregion
    }
}
