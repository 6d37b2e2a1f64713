namespace Adobe.FM.Documentum.Connector
{
    class DCTMSearchScope : IDCTMSearchScope
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public DCTMSearchScope()
        {
            m_bSearchDescendents = true;
        }

        /// <summary>
        /// Let is say if we're doing recursive search in repository
        /// or one level only
        /// </summary>
        public bool SearchDescendents
        {
            get
            {
                return m_bSearchDescendents;
            }

            set
            {
                m_bSearchDescendents = value;
            }
        }

        /// <summary>
        /// Location to search from
        /// </summary>
        public string LocationPath
        {
            get
            {
                return m_strLocationPath;
            }

            set
            {
                m_strLocationPath = value;
            }
        }

        private bool m_bSearchDescendents;
        private string m_strLocationPath;
    };
}
