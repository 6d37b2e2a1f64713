/*
 * Wraps the shared collection for attribute objects. Each item is cast to ISPAttribute on the way
 * in and on the way out, so adding an object of another type throws InvalidCastException.
 */
namespace Adobe.FM.SharePoint.Connector
{
    using System;
    using System.Collections;

    internal class SPAttributes : SPCollection, ISPAttributes, ISPCollection
    {
        public SPAttributes()
        {
        }

        public SPAttributes(ArrayList aObjList) : base(aObjList)
        {
        }

        void ISPCollection.Add(object objISPAttribute)
        {
            base.Add((ISPAttribute)objISPAttribute);
        }

        object ISPCollection.Get(int nIndex)
        {
            // An index at or past Count yields null. A negative index is passed on to the base
            // lookup.
            if (nIndex >= this.Count)
            {
                return null;
            }

            return (ISPAttribute)this.Get(nIndex);
        }
    }
}
