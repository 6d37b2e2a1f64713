/*
 * Carries the details used to describe a new repository object. Name and type name are fixed and
 * validated at construction. Content file path, format and parent path are set afterwards through
 * unchecked setters and stay null until assigned.
 */
namespace Adobe.FM.Documentum.Connector
{
    /// <summary>
    /// This class holds the information of an object
    /// </summary>
    internal class DCTMObjectInfo 
    {
        private string m_strName;
        private string m_strTypeName;
        private string m_strContentFilePath;
        private string m_strFormat;
        /// <summary>
        /// Set only through ParentObjectPath; the array reference is stored and returned as given,
        /// with no copy or validation.
        /// </summary>
        private string[] m_strParentObjectPath;
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="strName">object name</param>
        /// <param name="strTypeName">type name</param>
        public DCTMObjectInfo(string strName, string strTypeName)
        {
            // Both name and type name must be non-empty. Either null or "" throws DCTMException
            // with INVALID_PARAMETERS, so Name and TypeName never return null or empty.
            if (string.IsNullOrEmpty(strName) || string.IsNullOrEmpty(strTypeName))
            {
                throw new DCTMException(DCTM_ERROR.INVALID_PARAMETERS, "");
            }

            m_strName = strName;
            m_strTypeName = strTypeName;
        }

        #region IDCTMObjectInfo Members

        public string Name
        {
            get
            {
                return m_strName;
            }
        }

        public string TypeName
        {
            get
            {
                return m_strTypeName;
            }
        }

        public string ContentFilePath
        {
            get
            {
                return m_strContentFilePath;
            }
            set
            {
                // No check is made on the path; null and empty are stored as given.
                m_strContentFilePath = value;
            }
        }

        public string Format
        {
            get
            {
                return m_strFormat;
            }
            set
            {
                m_strFormat = value;
            }
        }

        public string[] ParentObjectPath
        {
            get
            {
                return m_strParentObjectPath;
            }
            set
            {
                m_strParentObjectPath = value;
            }
        }
        #endregion
    }
}
