/*
 * Typed collection of search conditions. The explicit Add casts each item to IDCTMSearchCondition,
 * so an item of another type fails on insertion. Get returns null for any index at or beyond Count
 * instead of passing that index to the base collection.
 */
using System;
using System.Collections;

namespace Adobe.FM.Documentum.Connector
{
    internal class DCTMSearchConditions : DCTMCollection, IDCTMSearchConditions
    {
        #region Constructor(s)
        public DCTMSearchConditions() : base()
        {
        }
        public DCTMSearchConditions(ArrayList aObjList) : base(aObjList)
        {
        }
        #endregion Constructor(s)

        #region IDCTMCollection Members

        void IDCTMCollection.Add(Object objIDCTMSearchCondition)
        {
            base.Add((IDCTMSearchCondition)objIDCTMSearchCondition);
        }
        object IDCTMCollection.Get(int nIndex)
        {
            if (nIndex >= base.Count) return null;
            return (IDCTMSearchCondition)base.Get(nIndex);
        }
        #endregion
    }
}
