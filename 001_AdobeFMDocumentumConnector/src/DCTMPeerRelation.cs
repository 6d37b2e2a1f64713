/*
 * Wraps one relation row held as a DataObject and exposes its id, parent id, child id, label,
 * description and order number. The constructor rewrites the three id columns from string
 * properties to ObjectIdProperty entries inside the DataObject it is given. Every getter then
 * reads that same object, so the three id getters depend on that conversion having run first. A
 * missing or differently typed property yields null, or 0 for OrderNo, rather than an exception.
 */
using Emc.Documentum.FS.DataModel.Core;
using Emc.Documentum.FS.DataModel.Core.Properties;

namespace Adobe.FM.Documentum.Connector
{
    /// <summary>
    /// This represents a peer relation object which doesnt really use fmplatform.
    /// Data base objects will have their own peer relationship objects
    /// Each peer relation is not stored in a cache in order to give a new up to date copy if modified or if database changed (PDB).
    /// However, the initial corresponding data objects storage is still cached (for the attributes to display)
    /// </summary>
    internal class DCTMPeerRelation
    {
        private DataObject m_dataObj;

        /// <summary>
        /// constructor
        /// </summary>
        public DCTMPeerRelation(DataObject dataObj)
        {
            // The as-cast yields null when the id is absent or already stored as something other
            // than a StringProperty, so a DataObject that was converted earlier passes through
            // unchanged.
            StringProperty strProp = dataObj.Properties.Get(DCTMConstants.ATTR_ID) as StringProperty;
            ObjectIdProperty objIdProp;

            if (strProp != null)
            {
                objIdProp = new ObjectIdProperty();
                objIdProp.Name = strProp.Name;
                objIdProp.Value = new ObjectId(strProp.Value);
                // The string entry is removed and the typed entry is set under the same name, so a
                // later Get by that name finds the ObjectIdProperty that the Id getter casts to.
                dataObj.Properties.Properties.Remove(strProp);
                dataObj.Properties.Set(objIdProp);
            }

            // The parent and child ids get the same conversion, each on its own, so any of the
            // three ids may be missing without affecting the others.
            strProp = dataObj.Properties.Get(DCTMConstants.ATTR_RELATION_PARENT_ID) as StringProperty;
            if (strProp != null)
            {
                objIdProp = new ObjectIdProperty();
                objIdProp.Name = strProp.Name;
                objIdProp.Value = new ObjectId(strProp.Value);
                dataObj.Properties.Properties.Remove(strProp);
                dataObj.Properties.Set(objIdProp);
            }

            strProp = dataObj.Properties.Get(DCTMConstants.ATTR_RELATION_CHILD_ID) as StringProperty;
            if (strProp != null)
            {
                objIdProp = new ObjectIdProperty();
                objIdProp.Name = strProp.Name;
                objIdProp.Value = new ObjectId(strProp.Value);
                dataObj.Properties.Properties.Remove(strProp);
                dataObj.Properties.Set(objIdProp);
            }

            m_dataObj = dataObj;
        }

        public string Id
        {
            get
            {
                // Returns null unless an ObjectIdProperty is stored under the id name, whether the
                // constructor converted it or it was there from the start; the text comes back
                // through ObjectId.Id.
                ObjectIdProperty objIdProp = DCTMDataObject.Properties.Get(DCTMConstants.ATTR_ID) as ObjectIdProperty;
                if (null == objIdProp)
                    return null;
                else
                    return objIdProp.Value.Id;
            }
        }

        public string ParentId
        {
            get
            {
                ObjectIdProperty objIdProp = DCTMDataObject.Properties.Get(DCTMConstants.ATTR_RELATION_PARENT_ID) as ObjectIdProperty;
                if (null == objIdProp) 
                    return null;
                else
                    return objIdProp.Value.Id;
            }
        }

        public string ChildId
        {
            get
            {
                ObjectIdProperty objIdProp = DCTMDataObject.Properties.Get(DCTMConstants.ATTR_RELATION_CHILD_ID) as ObjectIdProperty;
                if (null == objIdProp) return null;
                else
                    return objIdProp.Value.Id;
            }
        }

        public string ChildLabel
        {
            get
            {
                // The label and the description are read as plain strings because the constructor
                // never converts them.
                StringProperty strProp = DCTMDataObject.Properties.Get(DCTMConstants.ATTR_RELATION_PEER_LINK_LABEL) as StringProperty;
                if(null == strProp)
                    return null;
                else
                    return strProp.Value;
            }
        }

        public string Description
        {
            get
            {
                StringProperty strProp = DCTMDataObject.Properties.Get(DCTMConstants.ATTR_PEER_RELATION_DESCRIPTION) as StringProperty ;
                if(null == strProp)
                    return null;
                else
                    return strProp.Value;
            }
        }

        public int OrderNo
        {
            get
            {
                // A missing order number gives 0, which cannot be told apart from a stored order
                // number of 0.
                NumberProperty numberProp = DCTMDataObject.Properties.Get(DCTMConstants.ATTR_VIRTUAL_DOCUMENT_RELATION_ORDER_NO) as NumberProperty;
                if(null == numberProp)
                    return 0;
                else
                    return (int)numberProp.Item;
            }
        }

        #region Private Members
        private DataObject DCTMDataObject
        {
            get 
            {
                return m_dataObj;
            }
        }
        #endregion Private Members
    }
}
