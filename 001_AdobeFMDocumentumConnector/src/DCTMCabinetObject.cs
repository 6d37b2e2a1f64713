using Emc.Documentum.FS.DataModel.Core;
using Emc.Documentum.FS.DataModel.Core.Properties;
using Emc.Documentum.FS.DataModel.Core.Profiles;
using Emc.Documentum.FS.DataModel.Core.Query;
using Emc.Documentum.FS.DataModel.Core.Context;
using Emc.Documentum.FS.Runtime;
using Emc.Documentum.FS.Services.Search;
using Emc.Documentum.FS.Services.Core;

namespace Adobe.FM.Documentum.Connector
{
    /// <summary>
    /// This class DCTMCabinetObject is an internal representation of a Documentum Cabinet object
    /// This can not contain another DCTMCabinetObject but can contain any thing else
    /// </summary>
    internal class DCTMCabinetObject : DCTMFolderObject
    {
        #region Constructor(s) / Destructor
        /// <summary>
        /// constructor - 
        /// The creating instance to call this during creation of the first instance from the respective (internal) function.
        /// This internal function should check if such an identity is already retrieved and it should return the same
        /// </summary>
        public DCTMCabinetObject(DCTMRepository objDCTMRepository, DataObject objDataObject) 
            : base(objDCTMRepository, objDataObject)
        {
        }
        #endregion Constructor(s) / Destructor

        #region DCTMObject implementation
        /// <summary>
        /// This function returns the object type
        /// </summary>
        public override DCTM_OBJECT_TYPE GetObjectType()
        {
            return DCTM_OBJECT_TYPE.CABINET;
        }

        /// <summary>
        /// This method denotes if the object is private (to the user) or a standard object
        /// </summary>
        public override bool IsPrivateObject
        {
            get
            {
                return GetBoolPropVal(DCTMConstants.ATTR_IS_PRIVATE);
            }
        }

        /// <summary>
        /// This retrieves the specific properties - those not listed in the global attributes list
        /// </summary>
        public override void LoadSpecificProperties()
        {
                PropertyProfile pp = new PropertyProfile();
                pp.FilterMode = PropertyFilterMode.SPECIFIED_BY_INCLUDE;
                pp.IncludeProperties = new System.Collections.Generic.List<string> (new string[] { DCTMConstants.ATTR_IS_PRIVATE });

                OperationOptions op = new OperationOptions();
                op.PropertyProfile = pp;

                DataPackage dp = RepositoryInstance.ObjectService.Get(
                    new ObjectIdentitySet(base.DCTMDataObject.Identity),
                    op);

            BooleanProperty objProp = (BooleanProperty)dp.DataObjects[0].Properties.Get(DCTMConstants.ATTR_IS_PRIVATE);
            if (null != objProp)
            {
                base.DCTMDataObject.Properties.Properties.Remove(objProp);
                base.DCTMDataObject.Properties.Properties.Add(objProp);
            }

        }

        /// <summary>
        /// Overridden function to remove unwanted attributes
        /// </summary>
        /// <returns></returns>
        public override IDCTMAttributes GetDisplayableAttributes()
        {
            IDCTMAttributes dctmAttributes = RepositoryInstance.GetType(this).GetAttributes(true);
            DCTMAttributes dctmDisplayAttributes = new DCTMAttributes();
            foreach (string strAtt in sm_astrDisplayAttributeList)
            {
                foreach (IDCTMAttribute dctmAtt in dctmAttributes)
                {
                    if( strAtt == dctmAtt.Name)
                    {
                        dctmDisplayAttributes.Add( dctmAtt);
                        break;
                    }
                }
            }
            foreach (string strAtt in DCTMConstants.CustAttributeList)
            {
                foreach (IDCTMAttribute dctmAtt in dctmAttributes)
                {
                    if (strAtt == dctmAtt.Name)
                    {
                        dctmDisplayAttributes.Add(dctmAtt);
                        break;
                    }
                }
            }
            return dctmDisplayAttributes;
        }

        /// <summary>
        /// This is the display listing attributes
        /// </summary>
        static string[] sm_astrDisplayAttributeList =
        {
            DCTMConstants.ATTR_ID,
            DCTMConstants.ATTR_TYPE,
            DCTMConstants.ATTR_NAME,
            DCTMConstants.ATTR_TITLE,
            DCTMConstants.ATTR_SUBJECT,
            DCTMConstants.ATTR_KEYWORDS,
            DCTMConstants.ATTR_AUTHORS,
            DCTMConstants.ATTR_USER_COMMENT,
            DCTMConstants.ATTR_IS_HIDDEN,
            DCTMConstants.ATTR_OWNER_NAME,
            DCTMConstants.ATTR_IS_PRIVATE,
            DCTMConstants.ATTR_CREATION_DATE,
        };

        #endregion DCTMObject implementation
    }
}
