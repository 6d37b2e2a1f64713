/*
 * Search-condition collection on SPCollection whose ISPCollection members cast each item to
 * ISPSearchCondition.
 */
namespace Adobe.FM.SharePoint.Connector
{
    using System;
    using System.Collections;

    internal class SPSearchConditions : SPCollection, ISPSearchConditions, ISPCollection
    {
        public SPSearchConditions()
        {
        }

        public SPSearchConditions(ArrayList aObjList) : base(aObjList)
        {
        }

        /// <summary>
        /// A non-null object that is not an ISPSearchCondition throws InvalidCastException before
        /// anything is added.
        /// </summary>
        void ISPCollection.Add(object obj)
        {
            base.Add((ISPSearchCondition)obj);
        }

        object ISPCollection.Get(int nIndex)
        {
            // An index at or past Count, such as 3 with Count 3, gives null instead of reaching
            // the base Get.
            if (nIndex >= this.Count)
            {
                return null;
            }

            return (ISPSearchCondition)this.Get(nIndex);
        }
    }
}
