using System;
using System.Collections;

namespace Adobe.FM.Documentum.Connector
{
    /// <summary>
    /// This class implements IDCTMNodes
    /// </summary>
    internal class DCTMNodes : DCTMCollection, IDCTMNodes
    {
        /// <summary>
        /// Null constructor
        /// </summary>
        public DCTMNodes() : base () { }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="aObjList">List of IDCTMNode</param>
        public DCTMNodes(ArrayList aObjList) : base (aObjList) { }

        #region IDCTMCollection Members

        /// <summary>
        /// Method a object to a List
        /// </summary>
        /// <param name="objIDCTMVDMNode">IDCTMNode object</param>
        void IDCTMCollection.Add(Object objIDCTMVDMNode)
        {
            Add((IDCTMNode)objIDCTMVDMNode);
        }

        Object IDCTMCollection.Get(int nIndex)
        {
            if (nIndex >= this.Count)
            {
                return null;
            }
            return (IDCTMNode)Get(nIndex);
        }

        #endregion
    }
}
