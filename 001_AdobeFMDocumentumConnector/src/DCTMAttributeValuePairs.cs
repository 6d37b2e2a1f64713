using System;
using System.Collections;

namespace Adobe.FM.Documentum.Connector
{
    /// <summary>
    /// This class implements IDCTMAttributeValuePairs
    /// </summary>
    internal class DCTMAttributeValuePairs : DCTMCollection, IDCTMAttributeValuePairs
    {
        /// <summary>
        /// Null constructor
        /// </summary>
        public DCTMAttributeValuePairs() : base () { }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="aObjList">List of IDCTMAttributeValuePair</param>
        public DCTMAttributeValuePairs(ArrayList aObjList) : base (aObjList) { }

        #region IDCTMCollection Members

        /// <summary>
        /// Method a object to a List
        /// </summary>
        /// <param name="objIDCTMAttributeValuePair">IDCTMAttributeValuePair object</param>
        void IDCTMCollection.Add(Object objIDCTMAttributeValuePair)
        {
            Add((IDCTMAttributeValuePair)objIDCTMAttributeValuePair);
        }

        Object IDCTMCollection.Get(int nIndex)
        {
            if (nIndex >= this.Count)
            {
                return null;
            }
            return (IDCTMAttributeValuePair)Get(nIndex);
        }

        #endregion
    }
}
