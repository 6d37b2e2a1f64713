/*
 * Typed collection of repository types. The explicit Add casts every item to IDCTMType, so an item
 * of any other type fails when it is added. Get returns null for an index at or past Count rather
 * than handing that index on to the base collection.
 */
using System;
using System.Collections;

namespace Adobe.FM.Documentum.Connector
{
    /// <summary>
    /// Dctm Collection of objects for Types
    /// </summary>
    internal class DCTMTypes : DCTMCollection, IDCTMTypes
    {
        #region Constructor(s)
        public DCTMTypes() : base()
        {
        }
        public DCTMTypes(ArrayList aObjList) : base(aObjList)
        {
        }
        #endregion Constructor(s)

        #region IDCTMCollection Members

        void IDCTMCollection.Add(Object objDCTMType)
        {
            base.Add((IDCTMType)objDCTMType);
        }

        object IDCTMCollection.Get(int nIndex)
        {
            if (nIndex >= base.Count) return null;
            return (IDCTMType)base.Get(nIndex);
        }

        #endregion
    }
        
}
