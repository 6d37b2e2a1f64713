using System;

namespace Adobe.FM.Documentum.Connector
{
    class DCTMAttributeValuePair : IDCTMAttributeValuePair
    {
        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        public DCTMAttributeValuePair(IDCTMAttribute dctmAttribute, object objValue)
        {
            if (dctmAttribute == null)
            {
                throw new DCTMException(DCTM_ERROR.INVALID_PARAMETERS, "");
            }
            m_objAttribute = dctmAttribute;
            m_objValue = objValue;
        }
        #endregion

        #region Public Members
        /// <summary>
        /// Get the attribute property of the object
        /// </summary>
        public IDCTMAttribute Attribute
        {
            get
            {
                return m_objAttribute;
            }
        }

        /// <summary>
        /// Get the value property of the object
        /// </summary>
        public object Value
        {
            get
            {
                return m_objValue;
            }
        }
        #endregion

        #region Private Members
        /// <summary>
        /// Data member to describe value of the object
        /// </summary>
        private object m_objValue;

        /// <summary>
        /// Data member to describe attribute of the object
        /// </summary>
        private IDCTMAttribute m_objAttribute;
        #endregion
    }
}
