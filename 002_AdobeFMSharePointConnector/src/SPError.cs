/*
 * Holds an error code with two free-text descriptions, FM_Description and SP_Description. The
 * constructor sets all three, and the setters can overwrite any of them later. Nothing is
 * validated, so either description may be null or empty. SPException builds one of these from its
 * own constructor arguments and exposes it as ISPError.
 */
namespace Adobe.FM.SharePoint.Connector
{
    internal class SPError : ISPError
    {
        private SPS_ERROR m_kErrorCode;
        private string m_strFMDescription;
        private string m_strSPDescription;

        public SPError(SPS_ERROR errorCode, string strFMDescription, string strSPDescription)
        {
            this.m_kErrorCode = errorCode;
            this.m_strFMDescription = strFMDescription;
            this.m_strSPDescription = strSPDescription;
        }

        public SPS_ERROR ErrorCode
        {
            get
            {
                return this.m_kErrorCode;
            }
            set
            {
                this.m_kErrorCode = value;
            }
        }

        public string FM_Description
        {
            get
            {
                return this.m_strFMDescription;
            }
            set
            {
                this.m_strFMDescription = value;
            }
        }

        public string SP_Description
        {
            get
            {
                return this.m_strSPDescription;
            }
            set
            {
                this.m_strSPDescription = value;
            }
        }
    }
}
