/*
 * Pairs a column description with a string value, both fixed at construction and exposed
 * read-only.
 */
namespace Adobe.FM.SharePoint.Connector
{
    internal class SPAttributeValuePair : ISPAttributeValuePair
    {
        private ISPAttribute m_objAttribute;
        private string m_strValue;

        public SPAttributeValuePair(ISPAttribute spAttribute, string strValue)
        {
            // A null attribute is rejected with SPException carrying INVALID_PARAMETERS and empty
            // texts, while a null or empty value is accepted unchanged.
            if (spAttribute == null)
            {
                throw new SPException(SPS_ERROR.INVALID_PARAMETERS, "", "");
            }

            this.m_objAttribute = spAttribute;
            this.m_strValue = strValue;
        }

        public ISPAttribute Attribute
        {
            get
            {
                return this.m_objAttribute;
            }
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
