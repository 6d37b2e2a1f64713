/*
 * Typed collection of SPAttributeChoice items built on SPCollection, created empty or around an
 * existing ArrayList.
 */
namespace Adobe.FM.SharePoint.Connector
{
    using System;
    using System.Collections;

    internal class SPAttributeChoices : SPCollection, ISPAttributeChoices, ISPCollection
    {
        public SPAttributeChoices()
        {
        }

        public SPAttributeChoices(ArrayList aObjList) : base(aObjList)
        {
        }

        /// <summary>
        /// The cast throws InvalidCastException for any non-null object that is not an
        /// SPAttributeChoice.
        /// </summary>
        void ISPCollection.Add(object obj)
        {
            base.Add((SPAttributeChoice)obj);
        }

        /// <summary>
        /// Only the upper bound is checked here: with Count 3, index 3 returns null instead of
        /// failing.
        /// </summary>
        object ISPCollection.Get(int nIndex)
        {
            if (nIndex >= this.Count)
            {
                return null;
            }

            return (SPAttributeChoice)this.Get(nIndex);
        }
    }
}
