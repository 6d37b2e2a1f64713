/*
 * Pairs a search condition kind with a label; both are fixed at construction and exposed
 * read-only, and neither is checked, so the label may be null or empty.
 */
namespace Adobe.FM.SharePoint.Connector
{
    internal class SPSearchCondition : ISPSearchCondition
    {
        private SP_SEARCH_CONDITION m_kCondition;
        private string m_strLabel;

        public SPSearchCondition(SP_SEARCH_CONDITION kCondition, string strLabel)
        {
            this.m_kCondition = kCondition;
            this.m_strLabel = strLabel;
        }

        public SP_SEARCH_CONDITION Condition
        {
            get
            {
                return this.m_kCondition;
            }
        }

        public string Label
        {
            get
            {
                return this.m_strLabel;
            }
        }
    }
}
