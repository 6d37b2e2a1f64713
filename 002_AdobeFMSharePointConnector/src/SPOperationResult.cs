/*
 * Pairs an error with the objects an operation produced; both are fixed at construction and
 * exposed read-only, and either may be null because the constructor checks neither.
 */
namespace Adobe.FM.SharePoint.Connector
{
    internal class SPOperationResult : ISPOperationResult
    {
        private ISPError m_objError;
        private ISPObjects m_objObjects;

        public SPOperationResult(ISPError objError, ISPObjects objObjects)
        {
            this.m_objError = objError;
            this.m_objObjects = objObjects;
        }

        public ISPError Error
        {
            get
            {
                return this.m_objError;
            }
        }

        public ISPObjects Objects
        {
            get
            {
                return this.m_objObjects;
            }
        }
    }
}
