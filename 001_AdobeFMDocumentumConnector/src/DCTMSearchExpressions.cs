using System;

using System.Collections;//This is required for System.Collections.ArrayList

namespace Adobe.FM.Documentum.Connector
{
    /// <summary>
    /// Implements the DCTMSearchExpressions interface
    /// </summary>
    /// <see cref="Adobe.FM.Documentum.Connector.DCTMCollection">
    /// </see>, <see cref="Adobe.FM.Documentum.Connector.IDCTMSearchExpressions">
    /// </see>
    class DCTMSearchExpressions : DCTMCollection, IDCTMSearchExpressions, IDCTMCollection
    {
        /// <summary>
        /// Constructs DCTMSearchExpressions instance
        /// </summary>
        public DCTMSearchExpressions()
            : base()
        {

        }

        /// <summary>
        /// Constructs DCTMSearchExpressions instance
        /// </summary>        
        /// <param name="aObjList">
        /// ArrayList of objects, any object which implements IDCTMSearchExpressions are the valid objects in this collection
        /// </param>
        public DCTMSearchExpressions(ArrayList aObjList)
            : base(aObjList)
        {

        }
        #region IDCTMCollection Members
        void IDCTMCollection.Add(object objDCTMSearchExpression)
        {
            Add((IDCTMSearchExpression)objDCTMSearchExpression);
        }

        object IDCTMCollection.Get(int nIndex)
        {
            if (nIndex >= this.Count)
            {
                return null;
            }
            return (IDCTMSearchExpression)this.Get(nIndex);
        }
        #endregion
    }
}
