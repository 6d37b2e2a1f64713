/*
 * Typed collection of component objects. The explicit IDCTMCollection members cast every added
 * item to IDCTMComponent, so an item of another type fails inside Add. Get returns null for an
 * index at or past Count instead of calling the base collection.
 */
using System;
using System.Collections;

namespace Adobe.FM.Documentum.Connector
{
    internal class DCTMComponents : DCTMCollection, IDCTMComponents
    {
        #region Constructor(s)
        public DCTMComponents() : base()
        {
        }
        public DCTMComponents(ArrayList aObjList) : base(aObjList)
        {
        }
        #endregion Constructor(s)
		
        #region IDCTMCollection implementation
        void IDCTMCollection.Add(Object objIDCTMVDMComponent)
        {
            base.Add((IDCTMComponent)objIDCTMVDMComponent);
        }
        object IDCTMCollection.Get(int nIndex)
        {
            if (nIndex >= base.Count) return null;
            return (IDCTMComponent)base.Get(nIndex);
        }
        #endregion IDCTMCollection
    }
}
