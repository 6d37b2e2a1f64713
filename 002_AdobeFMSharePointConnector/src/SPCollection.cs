/*
 * Base list wrapper used for the connector's collections. It stores items in one ArrayList and
 * gives subclasses direct access to it. Out-of-range reads at the top end return null instead of
 * throwing.
 */
namespace Adobe.FM.SharePoint.Connector
{
    using System;
    using System.Collections;

    internal class SPCollection : ISPCollection
    {
        private ArrayList m_aObjList;

        public SPCollection()
        {
            this.m_aObjList = new ArrayList();
        }

        /// <summary>
        /// The given list is stored by reference, not copied, so the caller's later changes show up
        /// here. A null list is replaced with an empty one.
        /// </summary>
        public SPCollection(ArrayList aObjList)
        {
            this.m_aObjList = aObjList;
            if (this.m_aObjList == null)
            {
                this.m_aObjList = new ArrayList();
            }
        }

        public virtual void Add(object obj)
        {
            this.m_aObjList.Add(obj);
        }

        /// <summary>
        /// Returns null for nIndex &gt;= Count. A negative index still reaches the ArrayList, which
        /// throws ArgumentOutOfRangeException.
        /// </summary>
        public virtual object Get(int nIndex)
        {
            if (nIndex >= this.Count)
            {
                return null;
            }

            return this.m_aObjList[nIndex];
        }

        public virtual int Count
        {
            get
            {
                return this.m_aObjList.Count;
            }
        }

        public virtual IEnumerator GetEnumerator()
        {
            return this.m_aObjList.GetEnumerator();
        }

        /// <summary>
        /// Exposes the same list instance to subclasses, not a copy.
        /// </summary>
        protected ArrayList Collection
        {
            get
            {
                return this.m_aObjList;
            }
        }
    }
}
