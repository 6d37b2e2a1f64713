/*
 * Search-expression collection on SPCollection whose ISPCollection members cast each item to
 * ISPSearchExpression, so simple expressions and nested sets share one list.
 */
namespace Adobe.FM.SharePoint.Connector
{
    using System;
    using System.Collections;

    internal class SPSearchExpressions : SPCollection, ISPSearchExpressions, ISPCollection
    {
        public SPSearchExpressions()
        {
        }

        public SPSearchExpressions(ArrayList aObjList) : base(aObjList)
        {
        }

        /// <summary>
        /// A non-null object that is not an ISPSearchExpression throws InvalidCastException before
        /// anything is added.
        /// </summary>
        void ISPCollection.Add(object obj)
        {
            base.Add((ISPSearchExpression)obj);
        }

        object ISPCollection.Get(int nIndex)
        {
            // An index at or past Count gives null instead of reaching the base Get.
            if (nIndex >= this.Count)
            {
                return null;
            }

            return (ISPSearchExpression)this.Get(nIndex);
        }
    }
}
