using System;
using System.Collections.Generic;

using System.Collections;//This is required for System.Collections.ArrayList

namespace Adobe.FM.Documentum.Connector
{
    /// <summary>
    /// Implements the DCTMCollection interface
    /// </summary>
    /// <see cref="Adobe.FM.Documentum.Connector.DCTMSearchExpressions">
    /// </see>, <see cref="Adobe.FM.Documentum.Connector.IDCTMCollection">
    /// </see>
    class DCTMCollection : IDCTMCollection
    {
        private ArrayList m_aObjList;

        /// <summary>
        /// Constructs DCTMCollection instance
        /// </summary>
        public DCTMCollection()
        {
            m_aObjList = new ArrayList();
        }

        /// <summary>
        /// Constructs DCTMCollection instance
        /// </summary>        
        /// <param name="aObjList">
        /// ArrayList of objects, any object which implements IDCTMCollection are the valid objects in this collection
        /// </param>
        public DCTMCollection(ArrayList aObjList)
        {
            m_aObjList = aObjList;
            if (m_aObjList == null)
            {
                m_aObjList = new ArrayList();                
            }
        }

        public virtual void Add(object obj)
        {
            m_aObjList.Add(obj);
        }

        public virtual object Get(int nIndex)
        {
            if (nIndex >= this.Count)
            {
                return null;
            }
            return m_aObjList[nIndex];
        }

        public virtual int Count
        {
            get
            {
                return m_aObjList.Count;
            }
        }

        public virtual IEnumerator GetEnumerator()
        {
            return m_aObjList.GetEnumerator();
        }

        protected ArrayList Collection
        {
            get
            {
                return m_aObjList;
            }
        }        
    }
}
