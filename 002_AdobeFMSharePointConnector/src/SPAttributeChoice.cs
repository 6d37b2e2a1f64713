/*
 * Holds one allowed value of a choice column as a string fixed in the constructor; null or empty
 * is kept as given.
 */
namespace Adobe.FM.SharePoint.Connector
{
    internal class SPAttributeChoice
    {
        private string m_strValue;

        public SPAttributeChoice(string strValue)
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
