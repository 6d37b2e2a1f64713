using System;
using System.Collections;

namespace Adobe.FM.Documentum.Connector
{
    /// <summary>
    /// This class implements IDCTMObjects
    /// </summary>
    internal class DCTMObjects : DCTMCollection, IDCTMObjects
    {
        /// <summary>
        /// Null constructor
        /// </summary>
        public DCTMObjects() : base () { }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="aObjList">List of IDCTMObject</param>
        public DCTMObjects(ArrayList aObjList) : base (aObjList) { }

        #region IDCTMCollection Members

        /// <summary>
        /// Method a object to a List
        /// </summary>
        /// <param name="objDCTMObject">IDCTMObject object</param>
        void IDCTMCollection.Add(Object objDCTMObject)
        {
            Add((IDCTMObject)objDCTMObject);
        }

        Object IDCTMCollection.Get(int nIndex)
        {
            if (nIndex >= this.Count)
            {
                return null;
            }
            return (IDCTMObject)Get(nIndex);
        }

        #endregion
    }
}
