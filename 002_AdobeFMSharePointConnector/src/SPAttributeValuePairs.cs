namespace Adobe.FM.SharePoint.Connector
{
    using System;
    using System.Collections;

    /// <summary>
    /// Typed collection of attribute-value pairs built on SPCollection, created empty or around an
    /// existing ArrayList.
    /// </summary>
    internal class SPAttributeValuePairs : SPCollection, ISPAttributeValuePairs, ISPCollection
    {
        public SPAttributeValuePairs()
        {
        }

        public SPAttributeValuePairs(ArrayList aObjList) : base(aObjList)
        {
        }

        void ISPCollection.Add(object obj)
        {
            // The cast throws InvalidCastException for any non-null object that does not implement
            // ISPAttributeValuePair.
            base.Add((ISPAttributeValuePair)obj);
        }

        object ISPCollection.Get(int nIndex)
        {
            // Only the upper bound is checked: with Count 2, index 2 returns null.
            if (nIndex >= this.Count)
            {
                return null;
            }

            return (ISPAttributeValuePair)this.Get(nIndex);
        }
    }
}
