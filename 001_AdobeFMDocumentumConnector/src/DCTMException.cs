using System;

namespace Adobe.FM.Documentum.Connector
{
	/// <summary>
	/// Filter class for default exception
	/// </summary>
    class DCTMException : Exception
	{
		/// <summary>
		/// Constructor with error codes
		/// </summary>
		/// <param name="errorCode"></param>
		public DCTMException(DCTM_ERROR errorCode) : this(errorCode, errorCode.ToString())
		{
		}

		/// <summary>
		/// Constructor with error codes
		/// </summary>
		/// <param name="errorCode"></param>
		/// <param name="strDescription"></param>
		public DCTMException(DCTM_ERROR errorCode, string strDescription) : base(strDescription)
        {
            this.m_kErrorCode = errorCode;
            this.m_strDescription = strDescription;
        }
        
        /// <summary>
        /// Get/Set the error code
        /// </summary>
        public DCTM_ERROR ErrorCode 
        {
            get
            {
                return m_kErrorCode;
            }
            set
            {
                m_kErrorCode = value;
            }
        }
        
        /// <summary>
        /// Get/Set the description of the exception
        /// </summary>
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

        /// <summary>
        /// Associate the error code with the exception
        /// </summary>
        private DCTM_ERROR m_kErrorCode;
        
        /// <summary>
        /// Brief description of the exception
        /// </summary>
        private string m_strDescription;
    }
}
