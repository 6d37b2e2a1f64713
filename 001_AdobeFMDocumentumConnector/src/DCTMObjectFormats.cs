using System;
using System.Collections;

namespace Adobe.FM.Documentum.Connector
{
    /// <summary>
    /// This class implements IDCTMObjectFormats
    /// </summary>
    internal class DCTMObjectFormats : DCTMCollection, IDCTMObjectFormats
    {
        /// <summary>
        /// Null constructor
        /// </summary>
        public DCTMObjectFormats() : base () { }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="aObjList">List of DCTMObjectFormats</param>
        public DCTMObjectFormats(ArrayList aObjList) : base (aObjList) { }

        #region IDCTMCollection Members

        /// <summary>
        /// Method adds a object to a List
        /// </summary>
        /// <param name="objDCTMObjectFormat">IDCTMObjectFormat object</param>
        void IDCTMCollection.Add(Object objDCTMObjectFormat)
        {
            Add((IDCTMObjectFormat)objDCTMObjectFormat);
        }

        Object IDCTMCollection.Get(int nIndex)
        {
            if (nIndex >= this.Count)
            {
                return null;
            }
            return (IDCTMObjectFormat)Get(nIndex);
        }

        #endregion
    }
}
