using System;
using System.Collections;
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
    /// This class DCTMFolderObject is an internal representation of a Documentum Folder object
    /// This object represents dm_cabinet, dm_folder or any sub-type of these as such which alow containment (viz. dm_subcabinet etc)
    /// </summary>
    internal class DCTMFolderObject : DCTMObject
    {
        #region Constructor(s) / Destructor
        /// <summary>
        /// constructor - 
        /// The creating instance to call this during creation of the first instance from the respective (internal) function.
        /// This internal function should check if such an identity is already retrieved and it should return the same
        /// </summary>
        public DCTMFolderObject( DCTMRepository objDCTMRepository, DataObject objDataObject) 
            : base( objDCTMRepository, objDataObject)
        {
        }
        #endregion Constructor(s) / Destructor

        #region DCTMObject implementation
        /// <summary>
        /// This function returns the object type
        /// </summary>
        public override DCTM_OBJECT_TYPE GetObjectType()
        {
            return DCTM_OBJECT_TYPE.FOLDER;
        }

        /// <summary>
        /// Returns DCTM_OBJECT_FORMAT.UNKNOWN
        /// </summary>
        public override DCTM_OBJECT_FORMAT ObjectFormat
        {
            get
            {
                return DCTM_OBJECT_FORMAT.UNKNOWN;
            }
        }

        /// <summary>
        /// Overriden method
        /// </summary>
        /// <param name="dctmDeleteParam"></param>
        public override void ExecuteDelete(IDCTMDeleteParam dctmDeleteParam)
        {
            try
            {
                if (dctmDeleteParam == null)
                {
                    throw new DCTMException(DCTM_ERROR.INVALID_PARAMETERS, "");
                }

                // Deep delete all the children (descending objects) and there VDMs
                DeleteProfile deleteProfile = new DeleteProfile();
                deleteProfile.IsDeleteVdm = deleteProfile.IsDeepDeleteVdmInFolders = true;
                deleteProfile.IsDeepDeleteFolders = deleteProfile.IsDeepDeleteChildrenInFolders = true;
                deleteProfile.VersionStrategy = DeleteVersionStrategy.ALL_VERSIONS;

                OperationOptions ops = new OperationOptions();
                ops.DeleteProfile = deleteProfile;
                RepositoryInstance.ObjectService.Delete(new ObjectIdentitySet(DCTMDataObject.Identity), ops);
            }
            catch (Exception ex)
            {
                throw ex.InnerException != null ? ex.InnerException : ex;
            }
        }

        /// <summary>
        /// This method retrieves the children of the folder which match the repository preference
        /// </summary>
        /// <returns>a list of child objects</returns>
        public override IDCTMObjects RetrieveChildren(bool bRetrieveOnlyImmediateChildren)
        {
            try
            {
                RelationshipProfile rp = new RelationshipProfile();
                rp.DepthFilter = bRetrieveOnlyImmediateChildren ? DepthFilter.IMMEDIATE : DepthFilter.UNLIMITED;
                rp.NameFilter = RelationshipNameFilter.SPECIFIED;
                rp.RelationName = "folder";
                rp.ResultDataMode = ResultDataMode.OBJECT;
                rp.TargetRoleFilter = TargetRoleFilter.SPECIFIED;
                rp.TargetRole = "child";

                PropertyProfile pp = new PropertyProfile();
                pp.FilterMode = PropertyFilterMode.SPECIFIED_BY_INCLUDE;
                pp.IncludeProperties = new System.Collections.Generic.List<string>(DCTMConstants.COMPLETE_OBJECT_ATTRIBUTE_LIST);

                OperationOptions Ops = new OperationOptions();
                Ops.RelationshipProfile = rp;
                Ops.PropertyProfile = pp;

                DataPackage dp = RepositoryInstance.ObjectService.Get(new ObjectIdentitySet(
                    new ObjectIdentity(new ObjectId(this.Id), RepositoryInstance.DCTMRepositoryContextInfo.RepositoryName)),
                    Ops);

                ArrayList arrTotalChildList = new ArrayList();
                foreach (Relationship obj in dp.DataObjects[0].Relationships)
                {
                    ObjectRelationship relObject = (ObjectRelationship)obj;
                    /////////////////////////////////////////////
                    // This is a workaround to a strange issue
                    Property objNameProp = relObject.Target.Properties.Get("object_name");
                    if (objNameProp.GetValueAsString() == "")
                    {
                        continue;
                    }
                    // End of a workaround
                    /////////////////////////////////////////////

                    // Note: Dont use just ChildId here because if the object is versioned the Target.Identity will give the child objId (not the Chronicle id)
                    ArrayList arrTempChildList = BuildNestedDCTMObjects( relObject.Target);
                    ArrayList arrChildList = new ArrayList();
                    foreach (DCTMObject objTemp in arrTempChildList)
                    {
                        if (RepositoryInstance.MatchesPreference(objTemp))
                        {
                            arrChildList.Add(objTemp);
                        }
                    }
                    arrTotalChildList.AddRange(arrChildList);
                }
                arrTotalChildList.Sort();
                return new DCTMObjects(arrTotalChildList);
            }
            catch (Exception ex)
            {
                throw ex.InnerException != null ? ex.InnerException : ex;
            }

        }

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
            DCTMConstants.ATTR_CREATION_DATE,
        };


        public override int  CompareTo(object type)
        {
            if (type is DCTMFolderObject)
            {
                return this.Name.CompareTo (((DCTMObject)type).Name);
            }
            else return -1;
        }

        #endregion DCTMObject implementation
    }
}
