/*
 * Collection of repository objects on top of SPCollection. The explicit ISPCollection members cast
 * each added item to ISPObject and return null for an index at or past Count.
 */
namespace Adobe.FM.SharePoint.Connector
{
    using System;
    using System.Collections;

    internal class SPObjects : SPCollection, ISPObjects, ISPCollection
    {
        public SPObjects()
        {
        }

        public SPObjects(ArrayList aObjList) : base(aObjList)
        {
        }

        void ISPCollection.Add(object obj)
        {
            base.Add((ISPObject)obj);
        }

        object ISPCollection.Get(int nIndex)
        {
            if (nIndex >= this.Count)
            {
                return null;
            }

            return (ISPObject)this.Get(nIndex);
        }
    }
}
