/*
 * Search expression that compares one list column with a value under a search condition; all three
 * parts are fixed at construction and exposed read-only.
 */
namespace Adobe.FM.SharePoint.Connector
{
    internal class SPPropertySearchExpression : ISPPropertySearchExpression, ISPSearchExpression
    {
        private ISPListAttribute m_objAttribute;
        private ISPSearchCondition m_objCondition;
        private ISPSimpleExpressionValue m_objValue;

        public SPPropertySearchExpression(ISPListAttribute spAttribute, ISPSearchCondition spCondition, ISPSimpleExpressionValue spValue)
        {
            // A missing attribute or condition throws SPException with INVALID_PARAMETERS and
            // empty descriptions; the value alone may be null.
            if (spAttribute == null || spCondition == null)
            {
                throw new SPException(SPS_ERROR.INVALID_PARAMETERS, "", "");
            }

            this.m_objAttribute = spAttribute;
            this.m_objCondition = spCondition;
            this.m_objValue = spValue;
        }

        public ISPListAttribute Attribute
        {
            get
            {
                return this.m_objAttribute;
            }
        }

        public ISPSearchCondition Condition
        {
            get
            {
                return this.m_objCondition;
            }
        }

        public ISPSimpleExpressionValue AttributeValue
        {
            get
            {
                return this.m_objValue;
            }
        }
    }
}
