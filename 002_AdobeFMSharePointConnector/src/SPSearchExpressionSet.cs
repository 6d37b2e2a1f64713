/*
 * Groups an ISPSearchExpressions collection under one set operator, and because it also implements
 * ISPSearchExpression, a set can itself be added to another set's collection.
 */
namespace Adobe.FM.SharePoint.Connector
{
    internal class SPSearchExpressionSet : ISPSearchExpressionSet, ISPSearchExpression
    {
        private ISPSearchExpressions m_objExpressions;
        private SP_SEARCH_EXPRESSION_SET_OPERATOR m_kOperator;

        /// <summary>
        /// A null collection throws SPException with INVALID_PARAMETERS; the reference is kept, so
        /// later additions to that same collection show through Expressions.
        /// </summary>
        public SPSearchExpressionSet(ISPSearchExpressions expressions)
        {
            if (expressions == null)
            {
                throw new SPException(SPS_ERROR.INVALID_PARAMETERS, "", "");
            }

            // Operator stays AND until the setter changes it.
            this.m_kOperator = SP_SEARCH_EXPRESSION_SET_OPERATOR.AND;
            this.m_objExpressions = expressions;
        }

        public SP_SEARCH_EXPRESSION_SET_OPERATOR Operator
        {
            get
            {
                return this.m_kOperator;
            }
            set
            {
                this.m_kOperator = value;
            }
        }

        public ISPSearchExpressions Expressions
        {
            get
            {
                return this.m_objExpressions;
            }
        }
    }
}
