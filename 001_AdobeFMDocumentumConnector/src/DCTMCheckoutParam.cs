/*
 * Holds the checkout options behind IDCTMCheckoutParam as a mutable value object whose properties
 * pass straight through to their fields without validation.
 */
namespace Adobe.FM.Documentum.Connector
{
    class DCTMCheckoutParam : IDCTMCheckoutParam
    {
        #region Private Members
        private bool m_bRootOnly;
        private bool m_bDownloadContent;
        private string m_strCheckoutLocation;
        #endregion Private Members

        /// <summary>
        /// Content download defaults to on, while RootOnly starts false and CheckoutLocation starts
        /// null until a caller sets them.
        /// </summary>
        public DCTMCheckoutParam()
        {
            m_bDownloadContent = true;
        }

        #region IDCTMCheckoutParam Members

        public bool RootOnly
        {
            get
            {
                return m_bRootOnly;
            }
            set
            {
                m_bRootOnly = value;
            } 
        }

        public bool DownloadContent
        {
            get
            {
                return m_bDownloadContent;
            }
            set
            {
                m_bDownloadContent = value;
            }
        }

        public string CheckoutLocation
        {
            get
            {
                return m_strCheckoutLocation;
            }
            set
            {
                m_strCheckoutLocation = value;
            }
        }
        #endregion
    }
}
