/*
 * Holds the options for one check-in behind IDCTMCheckInParam as a plain mutable value object. It
 * covers make-current and keep-checked-out flags, deletion of the local file, a root-only flag for
 * virtual documents, a versioning strategy with a version label and description, and a content
 * file flag with its path. Every property reads or writes its backing field directly, with no
 * validation or cross-checks. So combinations such as UseContentFile set with a null
 * ContentFilePath are accepted here.
 */
namespace Adobe.FM.Documentum.Connector
{
    class DCTMCheckInParam : IDCTMCheckInParam
    {
        #region Private Members
        private bool m_bMakeCurrent;
        private bool m_bKeepCheckedout;
        private bool m_bDeleteLocalFile;        
        private bool m_bCheckInOnlyVDMRoot;
        /// <summary>
        /// Left at the language default, the enum's zero-valued member, unless a caller assigns
        /// Versioning_Strategy.
        /// </summary>
        private DCTM_VERSIONING_STRATEGY m_kVersioning_Strategy;
        private string m_strVersionLabel;
        private string m_strDescription;
        private bool m_bUseContentFile;
        private string m_strContentFilePath;
        #endregion Private Members

        /// <summary>
        /// Only DeleteLocalFile starts true. MakeCurrent, KeepCheckedout and UseContentFile start
        /// false, and the three string fields start null until set.
        /// </summary>
        public DCTMCheckInParam()
        {
            m_bDeleteLocalFile = true;
            m_bCheckInOnlyVDMRoot = false;
        }

        #region IDCTMCheckInParam Members

        public bool MakeCurrent
        {
            get
            {
                return m_bMakeCurrent;
            }
            set
            {
                m_bMakeCurrent = value;
            } 
        }

        public bool DeleteLocalFile
        {
            get
            {
                return m_bDeleteLocalFile;
            }
            set
            {
                m_bDeleteLocalFile = value;
            } 
        }

        public bool KeepCheckedout
        {
            get
            {
                return m_bKeepCheckedout;
            }
            set
            {
                m_bKeepCheckedout = value;
            }
        }

        public bool CheckInOnlyVDMRoot
        {
            get
            {
                return m_bCheckInOnlyVDMRoot;
            }
            set
            {
                m_bCheckInOnlyVDMRoot = value;
            }
        }

        public DCTM_VERSIONING_STRATEGY Versioning_Strategy
        {
            get 
            {
                return m_kVersioning_Strategy;
            }
            set
            {
                m_kVersioning_Strategy = value;
            }
        }

        public string Version_Label
        {
            get
            {
                return m_strVersionLabel;
            }
            set
            {
                m_strVersionLabel = value;
            }
        }

        public string Description
        {
            get
            {
                return m_strDescription;
            }
            set
            {
                m_strDescription = value;
            }
        }

        public bool UseContentFile
        {
            get
            {
                return m_bUseContentFile;
            }
            set
            {
                m_bUseContentFile = value;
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
                m_strContentFilePath = value;
            }
        }
        #endregion
    }
}
