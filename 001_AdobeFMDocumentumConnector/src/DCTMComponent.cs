/*
 * Holds one component of a compound document as the repository layer sees it: whether it is a
 * folder, its format, its absolute local path, its path relative to the document, an alternate
 * local path and a legacy flag, plus optional child and reference component collections. The
 * constructor checks the inputs and fills every field once. After that each property reads or
 * writes its field directly with no further checks, so values set later are not validated and can
 * bypass the format default.
 */
using System.IO;
using Emc.Documentum.FS.DataModel.Core;
using Emc.Documentum.FS.DataModel.Core.Properties;
using Emc.Documentum.FS.DataModel.Core.Profiles;
using Emc.Documentum.FS.DataModel.Core.Query;
using Emc.Documentum.FS.DataModel.Core.Context;
using Emc.Documentum.FS.Runtime;
using Emc.Documentum.FS.Services.Search;
using Emc.Documentum.FS.Services.Core;

namespace Adobe.FM.Documentum.Connector
{
    internal class DCTMComponent : IDCTMComponent
    {
        #region Private Members
        private bool m_bComponentIsFolder;
        string m_strComponentFormat;
        string m_strComponentAbsoluteLocalPath;
        string m_strComponentRelativeFilePath;
        /// <summary>
        /// Member which holds the FM internal path of the component 
        /// </summary>
        string m_strComponentAlternateLocalPath;
        /// <summary>
        /// Member that indicates Legacy Component
        /// </summary>
        bool m_IsLegacyComponent;
        /// <summary>
        /// Both collections stay null until a caller assigns them, since nothing here creates them,
        /// so readers must check for null before walking children or references.
        /// </summary>
        IDCTMComponents m_dctmChildrenComponents;
        IDCTMComponents m_dctmReferenceComponents; 
        #endregion Private Members

        #region Constructor(s) / Destructor
        public DCTMComponent(bool bComponentIsFolder, string strComponentAbsoluteLocalPath, string strRelativeFilePath, string strComponentFormat, string strAlternateFilePath, bool isLegacyComponent)
        {
            // Because && binds tighter than ||, this throws in two cases: the component is a
            // folder whose directory does not exist, or the relative path is null or empty for any
            // component. A file component's absolute path is not checked at all, so (false, a
            // missing path, "a.fm", ...) is accepted.
            if (bComponentIsFolder && !System.IO.Directory.Exists(strComponentAbsoluteLocalPath) || string.IsNullOrEmpty(strRelativeFilePath))
            {
                throw new DCTMException(DCTM_ERROR.INVALID_PARAMETERS, "");
            }
            m_bComponentIsFolder = bComponentIsFolder;
            // A null or empty format is replaced by DCTMConstants.UNKNOWN_FORMAT, so a freshly
            // built component reports that constant instead of the empty value that was passed.
            m_strComponentFormat = string.IsNullOrEmpty(strComponentFormat) ? DCTMConstants.UNKNOWN_FORMAT : strComponentFormat;
            m_strComponentAbsoluteLocalPath = strComponentAbsoluteLocalPath;
            m_strComponentRelativeFilePath = strRelativeFilePath;
            m_strComponentAlternateLocalPath = strAlternateFilePath;
            m_IsLegacyComponent = isLegacyComponent;
        }
        #endregion  Constructor(s) / Destructor


        #region IDCTMComponent Interface implementation

        public bool ComponentIsFolder
		{
            get
            {
                return m_bComponentIsFolder;
            }
            set
            {
                m_bComponentIsFolder = value;
            }
        }

        public bool IsLegacyComponent
        {
            get
            {
                return m_IsLegacyComponent;
            }
            set
            {
                m_IsLegacyComponent = value;
            }
        }
        public string ComponentAbsoluteLocalPath
        {
            get
            {
                return m_strComponentAbsoluteLocalPath;
            }
            set
            {
                m_strComponentAbsoluteLocalPath = value;
            }
        }
        public string ComponentRelativeFilePath
        {
            get
            {
                return m_strComponentRelativeFilePath;
            }
            set
            {
                m_strComponentRelativeFilePath = value;
            }
        }
        public string ComponentFormat
        {
            get
            {
                return m_strComponentFormat;
            }
            // Unlike the constructor, this setter stores a null or empty format exactly as given.
            set
            {
                m_strComponentFormat = value;
            }
        }
        public IDCTMComponents Children
        {
            get
            {
                return m_dctmChildrenComponents;
            }
            set
            {
                m_dctmChildrenComponents = value;
            }
        }
        public IDCTMComponents References
        {
            get
            {
                return m_dctmReferenceComponents;
            }
            set
            {
                m_dctmReferenceComponents = value;
            }
        }
        public string ComponentAlternateLocalPath
        {
            get
            {
                return m_strComponentAlternateLocalPath;
            }
            set
            {
                m_strComponentAlternateLocalPath = value;
            }
        }
        #endregion IDCTMComponent Interface implementation
    }
}
