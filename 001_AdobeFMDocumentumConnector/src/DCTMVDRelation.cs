/*
 * Wraps a DFS DataObject holding a virtual-document relation and reads its properties by name. The
 * constructor rewrites the id, parent id and component id properties in place, from StringProperty
 * to ObjectIdProperty, so the Id, ParentId and ComponentId getters can read them as
 * ObjectIdProperty. Every getter looks its property up again on each call. A getter returns null,
 * or 0 for OrderNo, when the property is missing or has a different property type. The DataObject
 * passed in is the one stored and modified, so the caller sees the converted properties too.
 */
using Emc.Documentum.FS.DataModel.Core;
using Emc.Documentum.FS.DataModel.Core.Properties;


namespace Adobe.FM.Documentum.Connector
{
    /// <summary>
    /// This class encapsulates a VirtualDocument component references Id (DF - DataObject), VirtualDocument parent references Id (DF - DataObject)
    /// </summary>
    internal class DCTMVDRelation
    {
        /// <summary>
        /// DataObject holding the relation's properties
        /// </summary>
        private DataObject m_dataObj;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="dataObj">DataObject</param>
        public DCTMVDRelation(DataObject dataObj) 
        {
            // Nothing checks dataObj before its Properties are read, so a null argument fails with
            // NullReferenceException on the next statements.
            StringProperty strProp;
            ObjectIdProperty objIdProp;
            // "as" gives null both when the id property is absent and when it is already some
            // other property type; in either case it is left as it is.
            strProp = dataObj.Properties.Get(DCTMConstants.ATTR_ID) as StringProperty;            
            if (strProp != null)
            {
                objIdProp = new ObjectIdProperty();

                objIdProp.Name  = strProp.Name;                
                // The new property keeps the same name, so later lookups with the same constant
                // find the converted ObjectIdProperty.
                objIdProp.Value = new ObjectId(strProp.Value);

                // The string property is removed before Set, so afterwards only the
                // ObjectIdProperty can be found under that name.
                dataObj.Properties.Properties.Remove(strProp);
                dataObj.Properties.Set(objIdProp);

            }
            // Same conversion, applied to the relation's parent id.
            strProp = dataObj.Properties.Get(DCTMConstants.ATTR_RELATION_PARENT_ID) as StringProperty;
            if (strProp != null)
            {
                objIdProp = new ObjectIdProperty();

                objIdProp.Name = strProp.Name;
                objIdProp.Value = new ObjectId(strProp.Value);

                dataObj.Properties.Properties.Remove(strProp);
                dataObj.Properties.Set(objIdProp);

            }
            // Same conversion, applied to the component id.
            strProp = dataObj.Properties.Get(DCTMConstants.ATTR_RELATION_COMPONENT_ID) as StringProperty;
            if (strProp != null)
            {
                objIdProp = new ObjectIdProperty();

                objIdProp.Name = strProp.Name;
                objIdProp.Value = new ObjectId(strProp.Value);

                dataObj.Properties.Properties.Remove(strProp);
                dataObj.Properties.Set(objIdProp);

            }
            // Stored only after the conversions, so every getter sees the ObjectIdProperty forms.
            m_dataObj = dataObj;
        }        

        #region IDCTMVDRelation Members

        /// <summary>
        /// This relation's ID
        /// </summary>
        public string Id
        {
            get
            {
                // Returns null if the id was missing, or was not a StringProperty and so was never
                // converted.
                ObjectIdProperty objIdProp = DCTMDataObject.Properties.Get(DCTMConstants.ATTR_ID) as ObjectIdProperty;
                if (objIdProp == null)
                {
                    return null;
                }
                return objIdProp.Value.Id;
            }
        }

        /// <summary>
        /// Parent object's ID 
        /// </summary>
        public string ParentId
        {
            get
            {
                ObjectIdProperty objIdProp = DCTMDataObject.Properties.Get(DCTMConstants.ATTR_RELATION_PARENT_ID) as ObjectIdProperty;
                if (objIdProp == null)
                {
                    return null;
                }
                return objIdProp.Value.Id;
            }
        }

        /// <summary>
        /// Relation component's ID
        /// </summary>
        public string ComponentId
        {
            get
            {
                ObjectIdProperty objIdProp = DCTMDataObject.Properties.Get(DCTMConstants.ATTR_RELATION_COMPONENT_ID) as ObjectIdProperty;
                if (objIdProp == null)
                {
                    return null;
                }
                return objIdProp.Value.Id;
            }
        }

        /// <summary>
        /// Version label associate with component
        /// </summary>
        public string VersionLabel
        {
            get
            {
                // The version label is not converted in the constructor and is read as a plain
                // StringProperty.
                StringProperty objStrProp = DCTMDataObject.Properties.Get(DCTMConstants.ATTR_RELATION_CHILD_LINK_LABEL) as StringProperty;
                if (objStrProp == null)
                {
                    return null;
                }
                return objStrProp.Value;
            }
        }

        /// <summary>
        /// Containment type value
        /// Possible values ("primary", "reposit")
        /// </summary>
        public string ContainType
        {
            get
            {
                StringProperty objStrProp = DCTMDataObject.Properties.Get(DCTMConstants.ATTR_RELATION_CONTAIN_TYPE) as StringProperty;
                if (objStrProp == null)
                {
                    return null;
                }
                return objStrProp.Value;
            }
        }

        /// <summary>
        /// Description
        /// </summary>
        public string Description
        {
            get
            {
                StringProperty objStrProp = DCTMDataObject.Properties.Get(DCTMConstants.ATTR_VIRTUAL_DOCUMENT_RELATION_DESCRIPTION) as StringProperty;
                if (objStrProp == null)
                {
                    return null;
                }
                
                return objStrProp.Value;
            }
        }
        
        /// <summary>
        /// Order in the structure hierarchy
        /// </summary>
        public double OrderNo
        {
            get
            {
                NumberProperty objNumProp = DCTMDataObject.Properties.Get(DCTMConstants.ATTR_VIRTUAL_DOCUMENT_RELATION_ORDER_NO) as NumberProperty;
                if (objNumProp == null)
                {
                    // A missing or non-numeric order property reports 0, which cannot be told
                    // apart from a stored order of 0.
                    return 0;
                }
                return (double)objNumProp.Item;
            }
        }
        
        #endregion

        /// <summary>
        /// The single access point to the wrapped DataObject; every public getter goes through it.
        /// </summary>
        private DataObject DCTMDataObject
        {
            get
            {
                return m_dataObj;
            }
        }

    }
}
