/*
 * Holds a list of attribute descriptions on the shared collection base and exposes it through the
 * untyped collection interface, casting items to attributes on the way in and out while the base
 * keeps the storage and Count.
 */
using System.Collections;

namespace Adobe.FM.Documentum.Connector
{
    class DCTMAttributes : DCTMCollection, IDCTMAttributes
    {
        #region Constructor
        /// <summary>
        /// The default Constructor
        /// </summary>
        public DCTMAttributes() : base()
        {
        }

        /// <summary>
        /// Constructor with the collection of IDCTMAttributes
        /// </summary>
        /// <param name="aObjList"></param>
        public DCTMAttributes(ArrayList aObjList) : base(aObjList)
        {
        }
        #endregion

        #region IDCTMCollection Members
        void IDCTMCollection.Add(object objIDCTMAttribute)
        {
            Add((IDCTMAttribute)objIDCTMAttribute);
        }

        /// <summary>
        /// An index at or beyond Count returns null instead of reaching the base lookup.
        /// </summary>
        object IDCTMCollection.Get(int nIndex)
        {
            if (nIndex >= Count) 
            {
                return null;
            }

            return (IDCTMAttribute)Get(nIndex);
        }
        #endregion
    }
}
