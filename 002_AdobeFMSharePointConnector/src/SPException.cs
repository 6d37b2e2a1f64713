/*
 * Exception that carries an SPError built from its constructor arguments; Message is the FM
 * description, and Error exposes the code and both descriptions.
 */
namespace Adobe.FM.SharePoint.Connector
{
    using System;

    internal class SPException : Exception
    {
        private SPError m_objError;

        public SPException(SPS_ERROR errorCode, string strFMDescription, string strSPDescription) : base(strFMDescription)
        {
            this.m_objError = new SPError(errorCode, strFMDescription, strSPDescription);
        }

        public ISPError Error
        {
            get
            {
                return this.m_objError;
            }
        }
    }
}
