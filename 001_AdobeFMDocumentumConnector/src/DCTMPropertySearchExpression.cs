/*
 * Represents one property search term: an attribute, a search condition and an optional value. All
 * three are fixed at construction and only readable afterwards.
 */
namespace Adobe.FM.Documentum.Connector
{
    /// <summary>
    /// This class implements IDCTMPropertySearchExpression
    /// </summary>
    internal class DCTMPropertySearchExpression : IDCTMPropertySearchExpression
    {
        private IDCTMAttribute m_objdctmAttr;
        private IDCTMSearchCondition m_objdctmSearchCondition;
        private IDCTMExpressionValue m_objdctmExpressionValue;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="dctmAttr">IDCTMAttribute object</param>
        /// <param name="condition">IDCTMSearchCondition object</param>
        /// <param name="objExpressionValue">IDCTMExpressionValue object</param>
        public DCTMPropertySearchExpression(IDCTMAttribute dctmAttr, IDCTMSearchCondition condition, IDCTMExpressionValue objExpressionValue)
        {
            // Attribute and condition are mandatory and throw DCTMException with
            // INVALID_PARAMETERS when null. The expression value is not checked, so it may be
            // null, and AttributeValue then returns null.
            if (dctmAttr == null || condition == null )
			{
				throw new DCTMException(DCTM_ERROR.INVALID_PARAMETERS, "");
			}
            // These fields are assigned only here, so the expression cannot change after
            // construction.
            m_objdctmAttr = dctmAttr;
            m_objdctmSearchCondition = condition;
            m_objdctmExpressionValue = objExpressionValue;
        }

        #region IDCTMPropertySearchExpression Members
        
        /// <summary>
        /// Atrribute to be search for
        /// </summary>
        public IDCTMAttribute Attribute
        {
            get
            {
                return m_objdctmAttr;
            }
        }

        /// <summary>
        /// Search condition
        /// </summary>
        public IDCTMSearchCondition SearchCondition
        {
            get
            {
                return m_objdctmSearchCondition;
            }
        }

        /// <summary>
        /// Attribute value
        /// </summary>
        public IDCTMExpressionValue AttributeValue
        {
            get
            {
                return m_objdctmExpressionValue;
            }
        }
        #endregion        
    }
}
