/*
 * Collection of list attributes on top of SPCollection. The explicit ISPCollection members cast
 * each added item to ISPListAttribute and return null for an index at or past Count.
 */
namespace Adobe.FM.SharePoint.Connector
{
    using System;
    using System.Collections;

    internal class SPListAttributes : SPCollection, ISPListAttributes, ISPCollection
    {
        public SPListAttributes()
        {
        }

        public SPListAttributes(ArrayList aObjList) : base(aObjList)
        {
        }

        void ISPCollection.Add(object obj)
        {
            base.Add((ISPListAttribute)obj);
        }

        object ISPCollection.Get(int nIndex)
        {
            if (nIndex >= this.Count)
            {
                return null;
            }

            return (ISPListAttribute)this.Get(nIndex);
        }
    }
}
