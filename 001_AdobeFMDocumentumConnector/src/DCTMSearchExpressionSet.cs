namespace Adobe.FM.Documentum.Connector
{
    /// <summary>
    /// This class implements IDCTMSearchExpressionSet
    /// </summary>
    internal class DCTMSearchExpressionSet : IDCTMSearchExpressionSet, IDCTMSearchExpression
	{
        //List of IDCTMSearchExpressions
        private IDCTMSearchExpressions m_objExpressions;

        //Search operator
        private DCTM_SEARCH_EXPRESSION_SET_OPERATOR m_kSearchOperator;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="expressions">List of IDCTMSearchExpressions</param>
        public DCTMSearchExpressionSet(IDCTMSearchExpressions expressions)
		{
			if(expressions == null)
			{
				throw new DCTMException(DCTM_ERROR.INVALID_PARAMETERS, "");
			}

            m_kSearchOperator = DCTM_SEARCH_EXPRESSION_SET_OPERATOR.AND;
			m_objExpressions = expressions;
		}

        #region IDCTMSearchExpressionSet Members
        
        /// <summary>
        ///  operator combining the 2 query expressions
        /// </summary>
        public DCTM_SEARCH_EXPRESSION_SET_OPERATOR Operator
        {
            get
            {
                return m_kSearchOperator;
            }
            set
            {
                m_kSearchOperator = value;
            }
        }

        /// <summary>
        /// list of expressions
        /// </summary>
        public IDCTMSearchExpressions Expressions
        {
            get
            {
                return m_objExpressions;
            }
        }
        #endregion
    }
}
