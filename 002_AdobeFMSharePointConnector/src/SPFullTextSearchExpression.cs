/*
 * Search expression that holds only a free-text value, returned unchanged through AttributeValue;
 * the value is not checked and may be null.
 */
namespace Adobe.FM.SharePoint.Connector
{
    internal class SPFullTextSearchExpression : ISPFullTextSearchExpression, ISPSearchExpression
    {
        private string m_strValue;

        public SPFullTextSearchExpression(string strValue)
        {
            this.m_strValue = strValue;
        }

        public string AttributeValue
        {
            get
            {
                return this.m_strValue;
            }
        }
    }
}
