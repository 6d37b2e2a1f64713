using Emc.Documentum.FS.DataModel.Core;
using Emc.Documentum.FS.DataModel.Core.Properties;

namespace Adobe.FM.Documentum.Connector
{
    /// <summary>
    /// This class uses an DataObject to perform operations, and encapsulates the results as a IDCTMUser
    /// </summary>
    internal class DCTMUser : IDCTMUser
    {
        private string m_strUserName;
        private string m_strUserLoginName;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="dataObj">DataObject of the user</param>
        public DCTMUser(DataObject dataObj)
        {
            if (dataObj == null)
            {
                throw new DCTMException(DCTM_ERROR.INVALID_PARAMETERS, "");
            }

            StringProperty username = (StringProperty)dataObj.Properties.Get(DCTMConstants.ATTR_USER_NAME);
            StringProperty userLoginName = (StringProperty)dataObj.Properties.Get(DCTMConstants.ATTR_USER_LOGIN_NAME);

            Name = username.GetValueAsString();
            LoginName = userLoginName.GetValueAsString();
        }
        #region IDCTMUser Members

        /// <summary>
        /// user name
        /// </summary>
        public string Name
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
        /// user login name
        /// </summary>
        public string LoginName
        {
            get
            {
                return m_strUserLoginName;
            }
            set
            {
                m_strUserLoginName = value;
            }
        }

        #endregion
    }
}
