using Emc.Documentum.FS.Runtime.Context;

namespace Adobe.FM.Documentum.Connector
{
    /// <summary>
    /// Class DCTMRepContextInfo created for storing current repository information during connection
    /// </summary>
    internal class DCTMRepContextInfo
    {
        /// <summary>
        /// Member variable for storing the user name
        /// </summary>
        private string m_strUserName;

        /// <summary>
        /// Member variable for storing the user login name
        /// </summary>
        private string m_strUserLoginName;

        /// <summary>
        /// Member variable for storing the repository name on which connection made
        /// </summary>
        private string m_strRepositoryName;

        /// <summary>
        /// Member variable for storing a DFS IServiceContext object
        /// </summary>
        private IServiceContext m_objIServiceContext;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="strRepositoryName">Repository name</param>
        /// <param name="strUserLoginName">User login name</param>
        /// <param name="strPassword">Password</param>
        /// <param name="objIServiceContext">A DFS object on which all calls are made</param>
        public DCTMRepContextInfo(string strRepositoryName, string strUserLoginName, string strPassword, IServiceContext objIServiceContext)
        {
            m_strUserLoginName  = strUserLoginName;
            m_strRepositoryName = strRepositoryName;
            m_objIServiceContext = objIServiceContext;
        }

        #region Properties

        /// <summary>
        /// User login name
        /// </summary>
        public string UserLoginName
        {
            get
            {
                return m_strUserLoginName;
            }
        }

        /// <summary>
        /// User name
        /// </summary>
        public string UserName
        {
            get
            {
                return m_strUserName;
            }
            set
            {
                m_strUserName = value;
            }
        }

        /// <summary>
        /// Repository name
        /// </summary>
        public string RepositoryName
        {
            get
            {
                return m_strRepositoryName;
            }
        }

        /// <summary>
        /// DFS service context object
        /// </summary>
        public IServiceContext ServiceContext
        {
            get
            {
                return m_objIServiceContext;
            }
        }

        #endregion

    }
}
