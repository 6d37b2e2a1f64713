/*
 * Read-only holder for one string value, fixed in the constructor; null is accepted and returned
 * unchanged.
 */
namespace Adobe.FM.SharePoint.Connector
{
    internal class SPSimpleExpressionValue : ISPSimpleExpressionValue
    {
        private string m_strValue;

        public SPSimpleExpressionValue(string strValue)
        {
            this.m_strValue = strValue;
        }

        public string Value
        {
            get
            {
                return this.m_strValue;
            }
        }
    }
}
