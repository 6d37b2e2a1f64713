namespace Adobe.FM.Documentum.Connector
{
    /// <summary>
    /// This class created for  behaviour customization pertaining to a repository
    /// </summary>
    internal class DCTMRepositoryPreference : IDCTMRepositoryPreference
    {

        private string m_strDFSUrl;
        private string m_strDFSSDKPath;
        private bool m_bShowHiddenObjects;
        private bool m_bShowPrivateCabinets;
        private DCTM_LOCALE m_kLocale;
        private bool m_bVersionExistingObjectOnUpload;
        private DCTM_VERSIONING_STRATEGY m_kVersionStrategyForExistingObjectOnUpload;

        /// <summary>
        /// Constructor
        /// </summary>
        public DCTMRepositoryPreference()
        {
            m_bShowHiddenObjects = m_bShowPrivateCabinets = false;
            m_kLocale = DCTM_LOCALE.EN;
			VersionExistingObjectOnUpload=true;
			VersionStrategyForExistingObjectOnUpload= DCTM_VERSIONING_STRATEGY.NEXT_MAJOR;
        }
        #region IDCTMRepositoryPreference Members

        /// <summary>
        /// 'true' for showing hidden objects, 'false' otherwise
        /// Default is 'false'
        /// </summary>
        public bool ShowHiddenObjects 
        {
            get
            {
                return m_bShowHiddenObjects;
            }
            set
            {
                m_bShowHiddenObjects = value;
            }
        }

        /// <summary>
        /// 'true' for showing private cabinets, 'false' otherwise
        /// Default is 'false'
        /// </summary>
        public bool ShowPrivateCabinets 
        {
            get
            {
                return m_bShowPrivateCabinets;
            }
            set
            {
                m_bShowPrivateCabinets = value;
            }
        }

        /// <summary>
        /// DFS service URL
        /// </summary>
        public string DFSUrl 
        {
            get
            {
                return m_strDFSUrl;
            }

            set
            {
                m_strDFSUrl = value;
            }
        }

        /// <summary>
        /// Connector language locale
        /// Default is "EN"
        /// </summary>
        public DCTM_LOCALE Locale 
        {
            get
            {
                return m_kLocale;
            }
            set
            {
                m_kLocale = value;
            }
        }

        /// <summary>
        /// DFS SDK installation path
        /// </summary>
        public string DFSSDKPath
        {
            get
            {
                return m_strDFSSDKPath;
            }
            set
            {
                m_strDFSSDKPath = value;
            }
        }
		
		/// <summary>
        /// Indicates whether to version existing document or create new document, when user uploads document. 
        /// Default is true.
        /// </summary>
		public bool VersionExistingObjectOnUpload
        {
            get
            {
                return m_bVersionExistingObjectOnUpload;
            }
            set
            {
                m_bVersionExistingObjectOnUpload = value;
            }
        }

        /// <summary>
        /// DCTM_VERSIONING_STRATEGY value.
        /// Default is DCTM_VERSIONING_STRATEGY.NEXT_MAJOR;
        /// </summary>
		public DCTM_VERSIONING_STRATEGY VersionStrategyForExistingObjectOnUpload
		{
            get
            {
                return m_kVersionStrategyForExistingObjectOnUpload;
            }
            set
            {
                m_kVersionStrategyForExistingObjectOnUpload = value;
            }
        }


        /// <summary>
        /// Clear custom attributes previously added to exclude list.
        /// </summary>
        public void ClearCustomAttribute()
        {
            DCTMConstants.ClearCustomAttributeDict();
        }

        /// <summary>
        /// Add a custom attribute to exclude from retrieving object attributes.
        /// </summary>
        /// <param name="customAttr">name of the custom attribute</param>
        public void AddCustomAttribute( string customAttr )
        {
            DCTMConstants.AddtoCustomAttributeDict( customAttr );
        }
        #endregion
    }
}
