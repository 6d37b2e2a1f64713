/*
 * Wraps five remote Documentum service proxies behind one repository object: schema, object,
 * search, version control and virtual document. It resolves objects by id or path, caches type and
 * format lists, creates and versions documents, and maintains virtual-document and peer-link
 * relations. Init must run before most other calls, because it fills the type and format caches
 * and sets the context's UserName, which later ownership and check-out tests read. Upload and
 * Update drive the main flow. They walk a local component tree into path maps, resolve or create
 * the matching containers and objects, create or check in content, and then rebuild
 * virtual-document children and peer links in batched service calls. The private helpers share
 * caller-supplied Hashtables that act as memo caches keyed by repository path or local path.
 */
using System;

using System.Collections;
using System.Collections.Generic;
using System.IO;

using Emc.Documentum.FS.Runtime;
using Emc.Documentum.FS.Runtime.Context;

using Emc.Documentum.FS.DataModel.Core;
using Emc.Documentum.FS.DataModel.Core.Query;
using Emc.Documentum.FS.DataModel.Core.Properties;
using Emc.Documentum.FS.DataModel.Core.Content;
using Emc.Documentum.FS.DataModel.Core.Schema;
using Emc.Documentum.FS.DataModel.Core.Vdm;
using Emc.Documentum.FS.DataModel.Core.Profiles;

using Emc.Documentum.FS.Services.Core;
using Emc.Documentum.FS.Services.Search;
using Emc.Documentum.FS.Services.Core.Vdm;

namespace Adobe.FM.Documentum.Connector
{
    class DCTMRepository : IDCTMRepository
    {
        /// <summary>
        /// Builds every service proxy up front from the same ServiceContext and DFS URL, so all
        /// later calls share one session context and its profiles.
        /// </summary>
        public DCTMRepository(DCTMRepContextInfo repositoryContext,
                              IDCTMRepositoryPreference dctmRepPreference)
        {
            // Both fields are assigned before the proxies are built because the
            // DCTMRepositoryContextInfo and DCTMPreference getters read them.
            m_objDCTMRepContextInfo = repositoryContext;
            // May be null; the DCTMPreference getter then lazily substitutes a default
            // DCTMRepositoryPreference, so the DFSUrl below comes from that default.
            m_objDCTMRepositoryPreference = dctmRepPreference;

            // The schema, object, version control and virtual document proxies use the "core"
            // module; only the search proxy uses "search".
            m_objSchemaService = ServiceFactory.Instance.GetRemoteService<ISchemaService>(DCTMRepositoryContextInfo.ServiceContext,
                                                                                        "core",
                                                                                        DCTMPreference.DFSUrl);
            m_objObjectService = ServiceFactory.Instance.GetRemoteService<IObjectService>(DCTMRepositoryContextInfo.ServiceContext,
                                                                                        "core",
                                                                                        DCTMPreference.DFSUrl);
            m_objSearchService = ServiceFactory.Instance.GetRemoteService<ISearchService>(DCTMRepositoryContextInfo.ServiceContext,
                                                                                        "search",
                                                                                        DCTMPreference.DFSUrl);
          
            m_objVersionControlService = ServiceFactory.Instance.GetRemoteService<IVersionControlService>(DCTMRepositoryContextInfo.ServiceContext,
                                                                                        "core",
                                                                                        DCTMPreference.DFSUrl);
            m_objVirtualDocumentService = ServiceFactory.Instance.GetRemoteService<IVirtualDocumentService>(DCTMRepositoryContextInfo.ServiceContext,
                                                                                        "core",
                                                                                        DCTMPreference.DFSUrl);
        }

        # region IDCTMRepository

        /// <summary>
        /// The order matters: the type and format caches are filled first, then SetConnectedUser
        /// writes UserName into the context info, which MatchesPreference and GetObjectsForCheckIn
        /// compare against later.
        /// </summary>
        public void Init()
        {
            GetTypes(true);
            GetObjectFormats(true);
            SetConnectedUser(DCTMRepositoryContextInfo);
         }

        /// <summary>
        /// Resolves a single object by running an id query through ExecuteSimpleQuerry. It returns
        /// null when the query yields no rows and throws DCTMException for a null or empty id.
        /// </summary>
        public IDCTMObject GetObjectOnRepId(string strId)
        {
            if (String.IsNullOrEmpty(strId))
            {
                throw new DCTMException(DCTM_ERROR.INVALID_PARAMETERS, 
                                        DCTMErrorStrings.ARG_NULL_OR_EMPTY);
            }

            DCTMObject dctmObj = null;
            try
            {
                // Only the first row is used, so an id query that matched several rows would still
                // return one object.
                DataPackage dataPackage = ExecuteSimpleQuerry(DCTMQuerryStrings.GetObjectOnIdQuerry(strId));
                if (dataPackage.DataObjects.Count > 0)
                {
                    dctmObj = BuildDCTMObject(dataPackage.DataObjects[0]);
                    // Lets the concrete subclass chosen by BuildDCTMObject load its type-specific
                    // properties before the object is handed out.
                    dctmObj.LoadSpecificProperties();
                }
            }
            catch (Exception ex)
            {
                // Service proxies tend to wrap the real fault; rethrowing the InnerException when
                // present surfaces the underlying error to callers. The same pattern recurs
                // throughout this class.
                throw ex.InnerException == null ? ex : ex.InnerException;
            }

            return dctmObj;
        }

        /// <summary>
        /// Public entry point that starts the path walk with fresh, empty caches and treats the
        /// requested path as the leaf.
        /// </summary>
        public IDCTMObject GetObjectOnRepPath(string strPath)
        {
            try
            {
                return GetObjectOnRepPath(strPath, new Hashtable(), new Hashtable(), true);
            }
            catch (Exception ex)
            {
                throw ex.InnerException == null ? ex : ex.InnerException;
            }
        }

        /// <summary>
        /// Resolves a repository path, first with a direct Get by ObjectPath and, if that throws,
        /// by walking up the path and matching names in the parent's child listing. Both Hashtables
        /// memoize results across recursive calls: one maps a container path to its object, the
        /// other maps a container path to its GetChildren(true) listing. bIsLeafNode is true only
        /// for the originally requested path, so intermediate segments must resolve to
        /// DCTMFolderObject instances.
        /// </summary>
        private IDCTMObject GetObjectOnRepPath(String strPath, 
                                               Hashtable htDCTMContainerPathToDCTMObject,
                                               Hashtable htDCTMContainerPathToDCTMChildren,
                                               bool bIsLeafNode)
        {
            if (String.IsNullOrEmpty(strPath))
            {
                throw new DCTMException(DCTM_ERROR.INVALID_PARAMETERS, 
                                        DCTMErrorStrings.ARG_NULL_OR_EMPTY);
            }

            DCTMObject dctmObj = null;
            try
            {
                // The ObjectPath identity lets the object service resolve the full path in one
                // round trip; any failure there, including a missing object, falls through to the
                // catch-based walk.
                ObjectIdentity objId = new ObjectIdentity(new ObjectPath(strPath), DCTMRepositoryContextInfo.RepositoryName);
  
                PropertyProfile objPropertyProfile = new PropertyProfile();
                objPropertyProfile.FilterMode = PropertyFilterMode.SPECIFIED_BY_INCLUDE;
                // Fetching COMPLETE_OBJECT_ATTRIBUTE_LIST here keeps objects built from this path
                // comparable to those built from id queries elsewhere.
                objPropertyProfile.IncludeProperties = new List<String>(DCTMConstants.COMPLETE_OBJECT_ATTRIBUTE_LIST);
  
                OperationOptions objOperationOptions = new OperationOptions();
                objOperationOptions.PropertyProfile = objPropertyProfile;
                
                DataPackage dataPackage = ObjectService.Get(new ObjectIdentitySet(objId),
                                                        objOperationOptions);
                if (dataPackage.DataObjects.Count > 0)
                {
                    dctmObj = BuildDCTMObject(dataPackage.DataObjects[0]);
                    dctmObj.LoadSpecificProperties();
                }             
            }
            catch (Exception)
            {
                // Splits at the last '/'; for example, "/Cab/A/b.fm" gives the parent "/Cab/A" and
                // the name "b.fm".
                int nLastIndex = strPath.LastIndexOf("/");
                string strParentPath = strPath.Substring(0, nLastIndex);
                string strObjName = strPath.Substring(nLastIndex + 1);
                IDCTMObject parentObj = (IDCTMObject)htDCTMContainerPathToDCTMObject[strParentPath];
                // A top-level path such as "/Cab" gives an empty parent, so no recursion happens;
                // with no parent and no cached children, dctmObj stays null.
                if (parentObj == null && strParentPath.Length > 0)
                {
                    // Recursing with bIsLeafNode false means each ancestor can only match a folder
                    // object, never a document with the same name.
                    parentObj = GetObjectOnRepPath(strParentPath,
                                                  htDCTMContainerPathToDCTMObject,
                                                  htDCTMContainerPathToDCTMChildren,
                                                  false);
                }
                IDCTMObjects children = (IDCTMObjects)htDCTMContainerPathToDCTMChildren[strParentPath];
                if (children == null && parentObj != null)
                {
                    // The child listing is fetched at most once per parent path and stored for
                    // sibling lookups in the same walk.
                    htDCTMContainerPathToDCTMChildren[strParentPath] = children = parentObj.GetChildren(true);
                }
                dctmObj = null;
                if (children != null)
                {
                    // The first child whose Name matches wins. A non-folder match for an
                    // intermediate segment is skipped, and the scan continues looking for a folder
                    // of that name.
                    foreach (IDCTMObject child in children)
                    {
                        if (child.Name == strObjName)
                        {
                            if (bIsLeafNode || child is DCTMFolderObject)
                            {
                                dctmObj = (DCTMObject)child;
                                break;
                            }
                        }
                    }
                }
                // Both the parent and the result are cached, including a null result, so a later
                // lookup of the same path in this walk does not hit the server again.
                htDCTMContainerPathToDCTMObject[strParentPath] = parentObj;
                htDCTMContainerPathToDCTMObject[strPath] = dctmObj;
            }

            return dctmObj;
        }
 

        /// <summary>
        /// Returns the repository's type list, cached in Types after the first fetch; passing false
        /// forces a schema refetch that replaces the cache.
        /// </summary>
        public IDCTMTypes GetTypes(bool bFetchCachedTypes)
        {
            if (bFetchCachedTypes && Types != null)
            {
                return Types;
            }

            TypeInfo objTypeInfo;

            try
            {
                // IncludeTypes asks the "DEFAULT" schema for its TypeInfos so the full type list
                // arrives in one call.
                SchemaProfile objSchemaProfile = new SchemaProfile();
                objSchemaProfile.IncludeTypes = true;

                OperationOptions objOperationOptions = new OperationOptions();
                objOperationOptions.SchemaProfile = objSchemaProfile;

                ArrayList types = new ArrayList();

                SchemaInfo schemaInfo = SchemaService.GetSchemaInfo(DCTMRepositoryContextInfo.RepositoryName, 
                                                                    "DEFAULT",
                                                                    objOperationOptions);
                if (schemaInfo != null && schemaInfo.TypeInfos != null)
                {
                    foreach (TypeInfo typeInfo in schemaInfo.TypeInfos)
                    {
                        types.Add(new DCTMType(this, typeInfo));
                    }
                }

                /* check for fm types that are possibly not in the out-of-the-box schema */
                ArrayList frameTypeNotExisting = new ArrayList(); 
                // Each name in DCTM_FRAME_TYPE_NAMES that the schema listing did not contain is
                // fetched individually below, since such subtypes may be missing from the bulk
                // listing.
                foreach (string strFrameType in DCTMConstants.DCTM_FRAME_TYPE_NAMES)
                {
                    bool bFound = false;
                    foreach (DCTMType type in types)
                    {
                        // The assignment inside the condition records whether this type matched,
                        // so bFound is already true when the loop breaks and false if every type
                        // was checked without a match.
                        if (bFound = String.Equals(strFrameType, type.Name))
                        {
                            break;
                        }
                    }
                    if (!bFound)
                    {
                        frameTypeNotExisting.Add(strFrameType);
                    }
                }

                foreach (string strFrameType in frameTypeNotExisting)
                {
                    objTypeInfo = SchemaService.GetTypeInfo(DCTMRepositoryContextInfo.RepositoryName,
                                                            "DEFAULT",
                                                            strFrameType,
                                                            null);
                    // A null TypeInfo means the type does not exist in the repository; it is
                    // simply left out rather than treated as an error.
                    if (objTypeInfo != null)
                    {           
                        types.Add(new DCTMType(this, objTypeInfo));
                    }
                }
               
                // ArrayList.Sort relies on DCTMType's own comparison, so the cached order is
                // whatever that comparison defines.
                types.Sort();
                Types = new DCTMTypes(types);
            }
            catch (Exception ex)
            {
                throw ex.InnerException == null ? ex : ex.InnerException;
            }

            return Types;
        }

        /// <summary>
        /// Ensures the searchable-type cache is populated, then returns those searchable types
        /// whose names appear in DCTMConstants.BASE_TYPES, in the order of BASE_TYPES, each at most
        /// once.
        /// </summary>
        public IDCTMTypes GetBaseTypes(bool bFetchCachedTypes)
        {
            /* init the searchable types */
            GetSearchableTypes(bFetchCachedTypes);
            /* find the base types */
            DCTMTypes searchableBaseTypes = new DCTMTypes();
            foreach (string strBaseTypeName in DCTMConstants.BASE_TYPES)
            {
                foreach (DCTMType searchableType in SearchableTypes)
                {
                    if (searchableType.Name == strBaseTypeName)
                    {
                        searchableBaseTypes.Add(searchableType);
                        break;
                    }
                }
            }

            return searchableBaseTypes;
        }

        /// <summary>
        /// Builds and caches the subset of Types a search may target. A type qualifies if its name
        /// is in SEARCHABLE_TYPES, or, when SEARCH_SUB_TYPES is set, if any ancestor along its
        /// ParentName chain qualifies.
        /// </summary>
        public IDCTMTypes GetSearchableTypes(bool bFetchCachedTypes)
        {
            if (bFetchCachedTypes && SearchableTypes != null)
            {
                return SearchableTypes;
            }

            // Passing the same flag through means a forced refresh of searchable types also
            // refetches the schema.
            GetTypes(bFetchCachedTypes);

            Hashtable htNameToDCTMType = new Hashtable();
            foreach (IDCTMType dctmType in Types)
            {
                // Hashtable.Add throws ArgumentException on a duplicate key, so two types sharing
                // a name would abort the whole call.
                htNameToDCTMType.Add(dctmType.Name, dctmType);   
            }

            DCTMTypes searchableTypes = new DCTMTypes();
            foreach (IDCTMType dctmType in Types)
            {
                if (TypeIsSearchable(dctmType))
                {
                   searchableTypes.Add(dctmType);
                }
                else if (!String.IsNullOrEmpty(dctmType.ParentName) && DCTMConstants.SEARCH_SUB_TYPES)
                {
                    // Walks up the inheritance chain by name. For example, if type x has parent y,
                    // y has parent z, and z is in SEARCHABLE_TYPES, then x is added once z is
                    // reached.
                    IDCTMType dctmSuperType = (IDCTMType)htNameToDCTMType[dctmType.ParentName];
                    while (dctmSuperType != null)
                    {
                        if (TypeIsSearchable(dctmSuperType))
                        {
                            searchableTypes.Add(dctmType);
                            break;
                        }
                        else if (String.IsNullOrEmpty(dctmSuperType.ParentName))
                        {
                            break;
                        }
                        
                        dctmSuperType = (IDCTMType)htNameToDCTMType[dctmSuperType.ParentName];
                    }
                }
            }
            // An empty result does not overwrite the cache, so the method then returns the
            // previously cached list, or null if there was none.
            if(searchableTypes.Count > 0)
            {
                SearchableTypes = searchableTypes;
            }

            return SearchableTypes;
        }
        
        /// <summary>
        /// Plain linear scan of DCTMConstants.SEARCHABLE_TYPES with exact, case-sensitive string
        /// equality.
        /// </summary>
        private static bool TypeIsSearchable(IDCTMType dctmType)
        {
            foreach (string strSearchableTypeName in DCTMConstants.SEARCHABLE_TYPES)
            {
                if (strSearchableTypeName == dctmType.Name)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Finds the cached DCTMType whose Name equals the object's Type string and returns null if
        /// none matches. It requires Types to have been loaded, for example by Init.
        /// </summary>
        public DCTMType GetType(IDCTMObject dctmObj)
        {
            foreach (DCTMType dctmType in Types)
            {
                if (dctmType.Name == dctmObj.Type)
                {
                    return dctmType;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns a fresh DCTMObjectFormats built from the values of the format cache. With false,
        /// the cache is rebuilt from two queries: general formats followed by XML formats.
        /// </summary>
        public IDCTMObjectFormats GetObjectFormats(bool bFetchCachedFormats)
        {
            if (bFetchCachedFormats && ObjectFormats != null)
            {
                return new DCTMObjectFormats(new ArrayList(ObjectFormats.Values));
            }

            // The table is replaced, not cleared, so holders of the old ObjectFormats table keep
            // the previous contents.
            m_htFormatNameToFormat = new Hashtable();
            DataPackage dataPackage = ExecuteSimpleQuerry(DCTMQuerryStrings.GetObjectFormatsQuerry());
            /* add XML format objects */
            DataPackage xmlDataPackage = ExecuteSimpleQuerry(DCTMQuerryStrings.GetXMLFormatsQuerry());

            // XML formats are appended after the general ones; because the loop below keys by
            // name, a later XML row with the same name overwrites the earlier entry.
            dataPackage.DataObjects.AddRange(xmlDataPackage.DataObjects);

            foreach (DataObject dataObj in dataPackage.DataObjects)
            {
                StringProperty strPropFormatName = (StringProperty)dataObj.Properties.Get(DCTMConstants.ATTR_FORMAT_NAME);
                StringArrayProperty strArrayPropClassification = (StringArrayProperty)dataObj.Properties.Get(DCTMConstants.ATTR_FORMAT_CLASS);
                StringProperty strPropDesc = (StringProperty)dataObj.Properties.Get(DCTMConstants.ATTR_FORMAT_DESCRIPTION);

                // Rows without a format name are skipped; a missing classification becomes an
                // empty list and a missing description becomes "".
                if (strPropFormatName != null && !String.IsNullOrEmpty(strPropFormatName.Value))
                {
                    DCTMObjectFormat dctmObjectFormat = new DCTMObjectFormat(((ObjectId)dataObj.Identity.Value).Id,
                                                                             strPropFormatName.Value,
                                                                             strArrayPropClassification != null ? strArrayPropClassification.Values : new List<string>(),
                                                                             strPropDesc != null ? strPropDesc.Value : "");
                    ObjectFormats[strPropFormatName.Value] = dctmObjectFormat;
                }
            }

            return new DCTMObjectFormats(new ArrayList(ObjectFormats.Values));
        }

        /// <summary>
        /// Lists cabinets from a query and keeps only those passing MatchesPreference, so hidden
        /// and private cabinets depend on the preference flags and the connected user.
        /// </summary>
        public IDCTMObjects GetCabinets()
        {
            DCTMObjects dctmObjs = null;
            try
            {
                DataPackage dataPackage = ExecuteSimpleQuerry(DCTMQuerryStrings.GetCabinetsQuerry());
                ArrayList cabinets = new ArrayList();
                foreach (DataObject dataObj in dataPackage.DataObjects)
                {
                    DCTMObject dctmObj = BuildDCTMObject(dataObj);
                    if (MatchesPreference(dctmObj))
                    {
                        cabinets.Add(dctmObj);
                    }
                }
                dctmObjs = new DCTMObjects(cabinets);
            }
            catch (Exception ex)
            {
                throw ex.InnerException == null ? ex : ex.InnerException;
            }
            return dctmObjs;
        }

        /// <summary>
        /// A cabinet is created with no parent, content or format, so CreateObject adds no folder
        /// link and no content for it.
        /// </summary>
        public IDCTMObject CreateCabinet(String strName)
        {
            return CreateObject(strName, DCTMConstants.CABINET_TYPE_NAME, null, null, null);
        }

        /// <summary>
        /// Creates one object and returns it built from the service's response. strName and
        /// strTypeName must be non-null. Only DOCUMENT_TYPE_NAME objects get content, and that
        /// requires an existing local file and a non-empty format.
        /// </summary>
        public IDCTMObject CreateObject(String strName,
                                        String strTypeName,
                                        String strContentFilePath,
                                        String strFormat,
                                        IDCTMObject dctmParentObj)
        {
            if (strName == null || strTypeName == null)
            {
                throw new DCTMException(DCTM_ERROR.INVALID_PARAMETERS, 
                                        DCTMErrorStrings.ARG_NULL_OR_EMPTY);
            }

            DCTMObject dctmObj = null;

            try
            {
                // The identity carries only the repository name; the server assigns the new
                // object's id.
                DataObject dataObj = new DataObject(new ObjectIdentity(DCTMRepositoryContextInfo.RepositoryName), strTypeName);
                dataObj.Properties = new PropertySet();
                dataObj.Properties.Set<String>(DCTMConstants.ATTR_NAME, strName);

                PropertyProfile objPropertyProfile = new PropertyProfile();
                objPropertyProfile.FilterMode = PropertyFilterMode.SPECIFIED_BY_INCLUDE;
                objPropertyProfile.IncludeProperties = new List<String>(DCTMConstants.COMPLETE_OBJECT_ATTRIBUTE_LIST);

                OperationOptions objOperationOptions = new OperationOptions();
                objOperationOptions.PropertyProfile = objPropertyProfile;

                if (dctmParentObj != null)
                {
                    // A parent that is neither a cabinet nor a folder is ignored, and the object
                    // is then created without a "folder" relationship.
                    if (dctmParentObj.ObjectType == DCTM_OBJECT_TYPE.CABINET || dctmParentObj.ObjectType == DCTM_OBJECT_TYPE.FOLDER)
                    {
                        ReferenceRelationship referenceRelationship = new ReferenceRelationship();
                        referenceRelationship.Name = "folder";
                        referenceRelationship.Target = new ObjectIdentity(new ObjectId(dctmParentObj.Id), DCTMRepositoryContextInfo.RepositoryName);
                        referenceRelationship.TargetRole = "parent";
                        dataObj.Relationships.Add(referenceRelationship);
                    }
                }
                if (strTypeName == DCTMConstants.DOCUMENT_TYPE_NAME)
                {
                    // The validation throws inside the try, so the DCTMException passes through
                    // the same InnerException unwrapping as service errors.
                    if (!File.Exists(strContentFilePath) || String.IsNullOrEmpty(strFormat))
                    {
                        throw new DCTMException(DCTM_ERROR.INVALID_PARAMETERS, DCTMErrorStrings.INVALID_DOC_CONTENT_FILE);
                    }
                    // Path.GetFullPath turns a relative content path into an absolute one based on
                    // the process's current directory.
                    dataObj.Contents.Add(new FileContent(Path.GetFullPath(strContentFilePath), strFormat));
                }
                
                DataPackage dataPackage = ObjectService.Create(new DataPackage(dataObj), objOperationOptions);
      
                // Assumes the create response has at least one data object; the first one is the
                // created object.
                dctmObj = BuildDCTMObject(dataPackage.DataObjects[0]);
            }
            catch (Exception ex)
            {
                throw ex.InnerException == null ? ex : ex.InnerException;
            }

            return dctmObj;
        }

        /// <summary>
        /// Batch-creates documents in one Create call over UCF transfer and returns them built in
        /// response order. Each parent path links the object into that container, using a cached
        /// container object's id when htDCTMContainerPathToDCTMObject has one, and the path itself
        /// otherwise.
        /// </summary>
        public IDCTMObjects CreateObjects(List<DCTMObjectInfo> listDCTMObjectInfo,
                                          Hashtable htDCTMContainerPathToDCTMObject)
        {
            try
            {
                DataPackage dataPackage = new DataPackage();
                foreach (DCTMObjectInfo dctmObjectInfo in listDCTMObjectInfo)
                {
                    DataObject dataObj = new DataObject(new ObjectIdentity(DCTMRepositoryContextInfo.RepositoryName), dctmObjectInfo.TypeName);
                    dataObj.Properties = new PropertySet();
                    dataObj.Properties.Set<String>(DCTMConstants.ATTR_NAME, dctmObjectInfo.Name);
                    if (dctmObjectInfo.ParentObjectPath != null)
                    {
                        // An object with several parent paths gets one "folder" relationship per
                        // path, so it is linked into every listed container.
                        foreach (String strParentPath in dctmObjectInfo.ParentObjectPath)
                        {
                            ReferenceRelationship referenceRelationship = new ReferenceRelationship();
                            referenceRelationship.Name = "folder";
                            referenceRelationship.TargetRole = "parent";
                            
                            DCTMObject parentObj = (DCTMObject)htDCTMContainerPathToDCTMObject[strParentPath];
                            if (parentObj != null)
                            {
                                referenceRelationship.Target = new ObjectIdentity(new ObjectId(parentObj.Id), DCTMRepositoryContextInfo.RepositoryName);
                            }
                            else
                            {
                                referenceRelationship.Target = new ObjectIdentity(new ObjectPath(strParentPath), DCTMRepositoryContextInfo.RepositoryName);
                            }

                            dataObj.Relationships.Add(referenceRelationship);
                        }
                    }
                    // An empty or null format falls back to UNKNOWN_FORMAT so every object is
                    // created with some content format.
                    String strFormat = String.IsNullOrEmpty(dctmObjectInfo.Format) ? DCTMConstants.UNKNOWN_FORMAT : dctmObjectInfo.Format;
                    dataObj.Contents.Add(new FileContent(Path.GetFullPath(dctmObjectInfo.ContentFilePath), strFormat));
                    dataPackage.AddDataObject(dataObj);
                }

                PropertyProfile objPropertyProfile = new PropertyProfile();
                objPropertyProfile.FilterMode = PropertyFilterMode.SPECIFIED_BY_INCLUDE;
                objPropertyProfile.IncludeProperties = new List<String>(DCTMConstants.COMPLETE_OBJECT_ATTRIBUTE_LIST);

                OperationOptions objOperationOptions = new OperationOptions();
                objOperationOptions.PropertyProfile = objPropertyProfile;

                ContentTransferProfile objContentTransferProfile = new ContentTransferProfile();
                objContentTransferProfile.TransferMode = ContentTransferMode.UCF;
                objOperationOptions.ContentTransferProfile = objContentTransferProfile;

                // With an empty list no service call is made, and the loop below builds an empty
                // DCTMObjects.
                if (dataPackage.DataObjects.Count > 0)
                {
                    // The UCF transfer runs inside a DCTMUCFDirectory scope that is disposed once
                    // the Create call returns.
                    using (new DCTMUCFDirectory())
                    {
                        dataPackage = ObjectService.Create(dataPackage, objOperationOptions);
                    }
                }

                DCTMObjects dctmObjs = new DCTMObjects();
                foreach (DataObject dataObj in dataPackage.DataObjects)
                {
                    DCTMObject dctmObj = BuildDCTMObject(dataObj);
                    dctmObjs.Add(dctmObj);
                }
 
                return dctmObjs;
            }
            catch (Exception ex)
            {
                throw ex.InnerException == null ? ex : ex.InnerException;
            }
        }

        /// <summary>
        /// Checks out all given objects in one call and refreshes each one in place with
        /// ATTRIBUTE_LIST_TO_UPDATE_POST_CHECK_OUT. The refresh pairs results with inputs by
        /// position, so it relies on the service returning objects in request order.
        /// </summary>
        public void CheckOut(DCTMObjects dctmObjects,
                             IDCTMCheckoutParam dctmCheckoutParam)
        {
            try
            {
                if (dctmCheckoutParam == null)
                {
                    throw new DCTMException(DCTM_ERROR.INVALID_PARAMETERS, DCTMErrorStrings.ARG_NULL);
                }

                ObjectIdentitySet objGetIdentitySet = new ObjectIdentitySet();

                int nObjIdx = 0;
                while (nObjIdx < dctmObjects.Count)
                {
                    IDCTMObject dctmObj = (IDCTMObject)dctmObjects.Get(nObjIdx++);
                    objGetIdentitySet.AddIdentity(new ObjectIdentity(new ObjectId(dctmObj.Id),DCTMRepositoryContextInfo.RepositoryName));
                }

                OperationOptions objOptionsGet = new OperationOptions();

                ContentProfile objContentProfile = new ContentProfile();
                // When content is wanted, any format is downloaded over UCF; otherwise
                // FormatFilter.NONE keeps the check-out to a lock and a property fetch.
                if (dctmCheckoutParam.DownloadContent)
                {
                    objContentProfile.FormatFilter = FormatFilter.ANY;
                    ContentTransferProfile objContentTransferProfile = new ContentTransferProfile();
                    objContentTransferProfile.TransferMode = ContentTransferMode.UCF;
                    objOptionsGet.ContentTransferProfile = objContentTransferProfile;
                }
                else
                {
                    objContentProfile.FormatFilter = FormatFilter.NONE;
                }
                objOptionsGet.ContentProfile = objContentProfile;

                // RootOnly is passed straight to the CheckoutProfile, so virtual-document children
                // are checked out only when it is false.
                objOptionsGet.CheckoutProfile = new CheckoutProfile(dctmCheckoutParam.RootOnly);

                PropertyProfile objPropertyProfile = new PropertyProfile(PropertyFilterMode.SPECIFIED_BY_INCLUDE);
                objPropertyProfile.IncludeProperties.AddRange(DCTMConstants.ATTRIBUTE_LIST_TO_UPDATE_POST_CHECK_OUT);
                objOptionsGet.PropertyProfile = objPropertyProfile;

                DataPackage dataPackage = null;
                using (new DCTMUCFDirectory())
                {
                    dataPackage = VersionControlService.Checkout(objGetIdentitySet, objOptionsGet);
                }
     
                nObjIdx = 0;
                // Index 0 of the response is applied to index 0 of dctmObjects, and so on; a
                // shorter response leaves the remaining inputs untouched.
                foreach (DataObject dataObj in dataPackage.DataObjects)
                {
                    DCTMObject dctmObj = (DCTMObject)dctmObjects.Get(nObjIdx++);
                    dctmObj.UpdateAttributes(dataObj, DCTMConstants.ATTRIBUTE_LIST_TO_UPDATE_POST_CHECK_OUT);
                }
            }
            catch (Exception ex)
            {
                throw ex.InnerException == null ? ex : ex.InnerException;
            }
        }

        /// <summary>
        /// Checks in every entry of htLocalPathToDCTMObject, each with the file at its key as new
        /// content in the object's current Format. Afterwards it either updates the objects in
        /// place (MakeCurrent) or replaces the table's values with freshly fetched current
        /// versions.
        /// </summary>
        public void CheckIn(Hashtable htLocalObjectPathToFormat,
                            Hashtable htLocalPathToDCTMObject,
                            IDCTMCheckInParam dctmCheckInParam)
        {
            try
            {
                if (dctmCheckInParam == null)
                {
                    throw new DCTMException(DCTM_ERROR.INVALID_PARAMETERS, DCTMErrorStrings.ARG_NULL);
                }

                OperationOptions objOptions = new OperationOptions();

                ContentTransferProfile objContentTransferProfile = new ContentTransferProfile();
                objContentTransferProfile.TransferMode = ContentTransferMode.UCF;
                objOptions.ContentTransferProfile = objContentTransferProfile;

                // As passed here, the first CheckinProfile argument is the delete-local-file flag
                // and the second is make-current.
                CheckinProfile objCheckinProfile = new CheckinProfile(dctmCheckInParam.DeleteLocalFile, dctmCheckInParam.MakeCurrent);
                objCheckinProfile.IsCheckinOnlyVDMRoot = dctmCheckInParam.CheckInOnlyVDMRoot;
                objOptions.CheckinProfile = objCheckinProfile;

                // Any strategy other than NEXT_MAJOR or NEXT_MINOR, including unset, checks in as
                // the same version.
                VersionStrategy objVsStrategy = VersionStrategy.SAME_VERSION;
                if (dctmCheckInParam.Versioning_Strategy == DCTM_VERSIONING_STRATEGY.NEXT_MAJOR)
                {
                    objVsStrategy = VersionStrategy.NEXT_MAJOR;
                }
                else if (dctmCheckInParam.Versioning_Strategy == DCTM_VERSIONING_STRATEGY.NEXT_MINOR)
                {
                    objVsStrategy = VersionStrategy.NEXT_MINOR;
                }

                List<String> listVersionLabels = new List<String>();
                // A null Version_Label leaves the list empty, so no extra label is requested.
                if (dctmCheckInParam.Version_Label != null)
                {
                    listVersionLabels.Add(dctmCheckInParam.Version_Label);
                }

                PropertyProfile objPropertyProfile = new PropertyProfile(PropertyFilterMode.SPECIFIED_BY_INCLUDE);
                // Without MakeCurrent only ATTR_ID is requested back, because the objects are
                // re-read with GetCurrent afterwards instead.
                objPropertyProfile.IncludeProperties.AddRange(dctmCheckInParam.MakeCurrent ? DCTMConstants.ATTRIBUTE_LIST_TO_UPDATE_POST_CHECK_IN : 
                                                                                             new String[] { DCTMConstants.ATTR_ID });
                objOptions.PropertyProfile = objPropertyProfile;

                DataPackage dataPackage = new DataPackage();

                foreach (DictionaryEntry kvp in htLocalPathToDCTMObject)
                {   
                    string strLocalPath = (string)kvp.Key;
                    DCTMObject dctmObj = (DCTMObject)kvp.Value;

                    DataObject dataObj = new DataObject(new ObjectIdentity(new ObjectId(dctmObj.Id), 
                                                                           DCTMRepositoryContextInfo.RepositoryName));
                    dataObj.Properties = new PropertySet();
                    // A null Description is stored as an empty user comment rather than left
                    // unset.
                    dataObj.Properties.Set<String>(DCTMConstants.ATTR_USER_COMMENT, dctmCheckInParam.Description != null ? dctmCheckInParam.Description : "");
                    dataObj.Contents.Add(new FileContent(strLocalPath, dctmObj.Format));

                    dataPackage.AddDataObject(dataObj);
                }

                using (new DCTMUCFDirectory())
                {
                    dataPackage = VersionControlService.Checkin(dataPackage,
                                                objVsStrategy,
                                                dctmCheckInParam.KeepCheckedout,
                                                listVersionLabels,
                                                objOptions);
                }

                // Neither branch modifies htLocalPathToDCTMObject between the build loop and the
                // result loop, so both enumerate it in the same order and positional pairing with
                // the response holds.
                if (dctmCheckInParam.MakeCurrent)
                {
                    int nDctmObjIdx = 0;
                    foreach (DictionaryEntry kvp in htLocalPathToDCTMObject)
                    {
                        DCTMObject dctmObj = (DCTMObject)kvp.Value;
                        dctmObj.UpdateAttributes(dataPackage.DataObjects[nDctmObjIdx++], DCTMConstants.ATTRIBUTE_LIST_TO_UPDATE_POST_CHECK_IN);
                    }
                }
                else
                {
                    objPropertyProfile = new PropertyProfile(PropertyFilterMode.SPECIFIED_BY_INCLUDE);  
                    objPropertyProfile.IncludeProperties.AddRange(DCTMConstants.COMPLETE_OBJECT_ATTRIBUTE_LIST);
                    objOptions = new OperationOptions();
                    objOptions.PropertyProfile = objPropertyProfile;

                    ObjectIdentitySet objGetIdentitySet = new ObjectIdentitySet();
                    foreach (DictionaryEntry kvp in htLocalPathToDCTMObject)
                    {
                        DCTMObject dctmObj = (DCTMObject)kvp.Value;
                        objGetIdentitySet.AddIdentity(new ObjectIdentity(new ObjectId(dctmObj.Id),
                                                                    DCTMRepositoryContextInfo.RepositoryName));
                    }

                    dataPackage = VersionControlService.GetCurrent(objGetIdentitySet, objOptions);
                
                    int nDctmObjIdx = 0;
                    // Keys are copied into an ArrayList first, because assigning into a Hashtable
                    // while enumerating its own Keys collection throws InvalidOperationException.
                    foreach (object key in new ArrayList(htLocalPathToDCTMObject.Keys))
                    {
                        // This pairing assumes GetCurrent returns objects in the order of the
                        // identity set built just above.
                        htLocalPathToDCTMObject[key] = BuildDCTMObject(dataPackage.DataObjects[nDctmObjIdx++]);
                    }                    
                }
            }
            catch (Exception ex)
            {
                throw ex.InnerException == null ? ex : ex.InnerException;
            }
        }

        /// <summary>
        /// Takes a map from a source object id to its list of peer id strings and returns a map
        /// from the same source key to a DCTMObjects of resolved peers. All peers are fetched in a
        /// single Get, and ids the service does not return are silently dropped.
        /// </summary>
        private Hashtable ProcessPeerRelations(Hashtable htObjIdToPeerObjIds)
        {
            /* compile complete list of peer object ids */
            Hashtable htPeerObjIdsToDCTMObj = new Hashtable();
            foreach (DictionaryEntry kvp in htObjIdToPeerObjIds)
            {
                List<String> listPeerObjIds = (List<String>)kvp.Value;
                foreach (String strPeerObjId in listPeerObjIds)
                {
                    // Using the ids as Hashtable keys removes duplicates, so a peer shared by
                    // several sources is requested once.
                    htPeerObjIdsToDCTMObj[strPeerObjId] = null;
                }
            }

            /* query to get the peer objects */
            ObjectIdentitySet objIdSet = new ObjectIdentitySet();
            foreach (DictionaryEntry kvp in htPeerObjIdsToDCTMObj)
            {
                String strPeerObjId = (String)kvp.Key;

                objIdSet.AddIdentity(new ObjectIdentity(new ObjectId(strPeerObjId), DCTMRepositoryContextInfo.RepositoryName));
            }

            PropertyProfile objPropertyProfile = new PropertyProfile(PropertyFilterMode.SPECIFIED_BY_INCLUDE);
            objPropertyProfile.IncludeProperties = new List<string>(DCTMConstants.COMPLETE_OBJECT_ATTRIBUTE_LIST);

            OperationOptions objOperationOptions = new OperationOptions();
            objOperationOptions.PropertyProfile = objPropertyProfile;
            DataPackage dataPackage = ObjectService.Get(objIdSet, objOperationOptions);

            /* compile the hashtable of complete peer ids to peer objects */
            Hashtable htPeerObjIdsToPeerDCTMObj = new Hashtable();
            foreach (DataObject dataObj in dataPackage.DataObjects)
            {
                // Keys are the identity's string form, the same form GetPeerReferences uses for
                // the peer ids, so the lookups below match.
                htPeerObjIdsToPeerDCTMObj[dataObj.Identity.GetValueAsString()] = BuildDCTMObject(dataObj);
            }

            /* set the peer relations */
            Hashtable htDCTMObjToDCTMObjs = new Hashtable();
            foreach (DictionaryEntry kvp in htObjIdToPeerObjIds)
            {
                ArrayList listPeerObjs = new ArrayList();
                List<String> listPeerObjIds = (List<String>)kvp.Value;

                foreach (String strPeerObjId in listPeerObjIds)
                {
                    IDCTMObject peerObj = (IDCTMObject)htPeerObjIdsToPeerDCTMObj[strPeerObjId];
                    if (peerObj != null)
                    {
                        listPeerObjs.Add(peerObj);
                    }
                }

                // A source whose peers all failed to resolve still gets an entry, holding an empty
                // DCTMObjects.
                htDCTMObjToDCTMObjs[kvp.Key] = new DCTMObjects(listPeerObjs);
            }

            return htDCTMObjToDCTMObjs;
        }

        /// <summary>
        /// Returns, for each input object, its peer-link targets, keyed by the object's id string.
        /// The first Get asks only for relationships, with no properties, and ProcessPeerRelations
        /// then fetches full properties for all targets at once.
        /// </summary>
        public Hashtable GetPeerReferences(IDCTMObjects dctmObjs)
        {
            try
            {
                RelationshipProfile objRelationshipProfile = new RelationshipProfile();
                objRelationshipProfile.NameFilter = RelationshipNameFilter.SPECIFIED;
                objRelationshipProfile.RelationName = DCTMConstants.PEER_LINK_RELATION_TYPE_NAME;
                objRelationshipProfile.ResultDataMode = ResultDataMode.REFERENCE;
                objRelationshipProfile.TargetRoleFilter = TargetRoleFilter.SPECIFIED;
                // Restricting to the "child" target role returns the objects this one links to,
                // not the objects linking to it.
                objRelationshipProfile.TargetRole = "child";

                OperationOptions objOperationOptions = new OperationOptions();
                objOperationOptions.RelationshipProfile = objRelationshipProfile;
                PropertyProfile objPropertyProfile = new PropertyProfile(PropertyFilterMode.NONE);
                objOperationOptions.PropertyProfile = objPropertyProfile;

                /* query to get the peer ids */
                ObjectIdentitySet objIdSet = new ObjectIdentitySet();
                foreach (IDCTMObject dctmObj in dctmObjs)
                {
                    objIdSet.AddIdentity(new ObjectIdentity(new ObjectId(dctmObj.Id),
                                                DCTMRepositoryContextInfo.RepositoryName));
                }
                DataPackage dataPackage = ObjectService.Get(objIdSet, objOperationOptions);

                /* compile the hashtable of source id to peer ids */
                Hashtable htObjIdToPeerObjIds = new Hashtable();
                foreach (DataObject dataObj in dataPackage.DataObjects)
                {
                    List<String> peerIds = new List<string>();
                    // The cast assumes every returned relationship is a ReferenceRelationship,
                    // which ResultDataMode.REFERENCE requests.
                    foreach (ReferenceRelationship refRel in dataObj.Relationships)
                    {
                        peerIds.Add(refRel.Target.GetValueAsString());
                    }
                    htObjIdToPeerObjIds[dataObj.Identity.GetValueAsString()] = peerIds;
                }

                return ProcessPeerRelations(htObjIdToPeerObjIds);
            }
            catch (Exception ex)
            {
                throw ex.InnerException == null ? ex : ex.InnerException;
            }
        }

        /// <summary>
        /// Ensures every segment of a folder or cabinet path exists and returns the object at its
        /// end; the memo tables start empty for each call.
        /// </summary>
        public IDCTMObject CreateContainerPath(String strFolderOrCabinetPath)
        {
            if (String.IsNullOrEmpty(strFolderOrCabinetPath))
            {
                throw new DCTMException(DCTM_ERROR.INVALID_PARAMETERS, 
                                        DCTMErrorStrings.ARG_NULL_OR_EMPTY);
            }

            try
            {
                return CreateContainer(strFolderOrCabinetPath, new Hashtable(), new Hashtable());
            }
            catch (Exception ex)
            {
                throw ex.InnerException == null ? ex : ex.InnerException;
            }
        }

        /// <summary>
        /// Tries ObjectService.CreatePath first. If that throws, it recurses to the parent, reuses
        /// an existing child folder with the last segment's name, or creates the folder with
        /// parentObj.CreateFolder. Both tables memoize containers and child listings by repository
        /// path.
        /// </summary>
        private IDCTMObject CreateContainer(String strFolderOrCabinetPath, 
                                            Hashtable htDCTMContainerPathToDCTMObject,
                                            Hashtable htDCTMContainerPathToDCTMChildren)
        {
            IDCTMObject dctmObj = null;
            try
            {
                ObjectIdentity objId = ObjectService.CreatePath(new ObjectPath(strFolderOrCabinetPath), DCTMRepositoryContextInfo.RepositoryName);
                // CreatePath returns only an identity, so the object is re-read by id to get a
                // full DCTMObject for the cache and the caller.
                htDCTMContainerPathToDCTMObject[strFolderOrCabinetPath] = dctmObj = GetObjectOnRepId(objId.GetValueAsString());
            }
            catch (Exception)
            {
                // Same split as in GetObjectOnRepPath; for example, "/Cab/New/Sub" gives the
                // parent "/Cab/New" and the name "Sub".
                int nLastIndex = strFolderOrCabinetPath.LastIndexOf("/");
                string strParentPath = strFolderOrCabinetPath.Substring(0, nLastIndex);
                string strObjName = strFolderOrCabinetPath.Substring(nLastIndex + 1);
                IDCTMObject parentObj = (IDCTMObject)htDCTMContainerPathToDCTMObject[strParentPath];
                if (parentObj == null)
                {
                    // Recursion stops as soon as a parent is in the cache or CreatePath succeeds
                    // for it, so each missing level is handled once per call chain.
                    parentObj = CreateContainer(strParentPath, htDCTMContainerPathToDCTMObject, htDCTMContainerPathToDCTMChildren);
                }
                IDCTMObjects children = (IDCTMObjects)htDCTMContainerPathToDCTMChildren[strParentPath];
                if (children == null)
                {
                    htDCTMContainerPathToDCTMChildren[strParentPath] = children = parentObj.GetChildren(true /*fetch folders and cabinets only*/);
                }
                dctmObj = null;
                foreach (IDCTMObject child in children)
                {
                    // Only folder objects are reused; a document with the same name does not
                    // satisfy the container lookup.
                    if (child is DCTMFolderObject && child.Name == strObjName)
                    {
                        dctmObj = child;
                        break;
                    }
                }
                if (dctmObj == null)
                {
                    dctmObj = parentObj.CreateFolder(strObjName);
                }
                // Caching the parent here lets sibling paths processed later in the same batch
                // skip the parent lookup.
                htDCTMContainerPathToDCTMObject[strParentPath] = parentObj;
                htDCTMContainerPathToDCTMObject[strFolderOrCabinetPath] = dctmObj;
            }
            
            return dctmObj;
        }

        /// <summary>
        /// Queues one peer-link relation object per referenced component that already has a
        /// repository object, from dctmObjRoot to the peer. Nothing is queued for folders, a null
        /// root, or a root whose ObjectFormat is not one of the Frame formats. The caller creates
        /// the queued objects in one batch.
        /// </summary>
        private void BuildReferences(IDCTMObject dctmObjRoot,
                                     IDCTMComponent dctmComponent,
                                     Hashtable htFilePathToDCTMObject,
                                     DataPackage dataPackageForCreate)
        {
            if(dctmObjRoot == null || dctmComponent.ComponentIsFolder || !IsFrameDocType(dctmObjRoot))
            {
                return;
            }

            if (dctmComponent.References != null)
            {
                foreach (IDCTMComponent dctmComponentChild in dctmComponent.References)
                {
                    IDCTMObject objPeerObj = (IDCTMObject)htFilePathToDCTMObject[dctmComponentChild.ComponentAbsoluteLocalPath];
                    if (objPeerObj != null)
                    {
                        DataObject dataObj = new DataObject(new ObjectIdentity(DCTMRepositoryContextInfo.RepositoryName), DCTMConstants.PEER_LINK_RELATION_TYPE);
                        dataObj.Properties = new PropertySet();
                        dataObj.Properties.Set<ObjectId>(DCTMConstants.ATTR_RELATION_PARENT_ID, new ObjectId(dctmObjRoot.Id));
                        // The child side points at the peer's Version_Root_Id, and the label below
                        // is CURRENT_VERSION_LABEL, so the link is stored against the peer's
                        // version tree root rather than the specific version fetched here.
                        dataObj.Properties.Set<ObjectId>(DCTMConstants.ATTR_RELATION_CHILD_ID, new ObjectId(objPeerObj.Version_Root_Id));
                        dataObj.Properties.Set<String>(DCTMConstants.ATTR_RELATION_NAME, DCTMConstants.PEER_LINK_RELATION_TYPE_NAME);
                        dataObj.Properties.Set<String>(DCTMConstants.ATTR_RELATION_PEER_LINK_LABEL, DCTMConstants.CURRENT_VERSION_LABEL);
                        // The description records FM_ATTR followed by the reference's relative
                        // path, which keeps the original relative reference on the relation.
                        dataObj.Properties.Set<String>(DCTMConstants.ATTR_PEER_RELATION_DESCRIPTION, 
                                                       DCTMConstants.FM_ATTR + dctmComponentChild.ComponentRelativeFilePath);

                        dataPackageForCreate.AddDataObject(dataObj);
                    }
                }
            }
        }

        /// <summary>
        /// Update-time variant: visits the component and, recursively, its Children, and queues
        /// peer links only for components whose local path is in htLocalPathToObjectForUpdate, the
        /// set just checked in. Roots come from the pre-existing objects, and so do the peer
        /// lookups.
        /// </summary>
        private void BuildReferencesForExistingObject(IDCTMComponent dctmComponent,
                                                      Hashtable htLocalPathToRelation,
                                                      Hashtable htLocalPathToObjectForUpdate,
                                                      Hashtable htLocalPathToExistingDCTMObject,
                                                      DataPackage dataPackageForCreate)
        {
            // Returns early for a component that was already visited or that was not part of the
            // check-in set; its subtree is then not visited through this node either.
            if (htLocalPathToRelation.ContainsKey(dctmComponent.ComponentAbsoluteLocalPath) ||
                !htLocalPathToObjectForUpdate.ContainsKey(dctmComponent.ComponentAbsoluteLocalPath))
            {
                return;
            }

            IDCTMObject dctmObjRoot = (IDCTMObject)htLocalPathToExistingDCTMObject[dctmComponent.ComponentAbsoluteLocalPath];
            BuildReferences(dctmObjRoot, dctmComponent, htLocalPathToExistingDCTMObject, dataPackageForCreate);

            if (dctmComponent.Children != null)
            {
                foreach (IDCTMComponent dctmComponentChild in dctmComponent.Children)
                {
                   BuildReferencesForExistingObject(dctmComponentChild,
                                                    htLocalPathToRelation,
                                                    htLocalPathToObjectForUpdate,
                                                    htLocalPathToExistingDCTMObject,
                                                    dataPackageForCreate);
                }
            }

            // The component is marked as visited only after its children are processed.
            htLocalPathToRelation[dctmComponent.ComponentAbsoluteLocalPath] = null;
        }

        /// <summary>
        /// Upload-time variant: visits the component tree through both Children and References,
        /// each local path at most once, and queues peer links for the components this upload
        /// creates or versions.
        /// </summary>
        private void BuildReferences(IDCTMComponent dctmComponent,
                                     Hashtable htLocalPathToExistingDCTMObject,
                                     Hashtable htFilePathToDCTMObject,
                                     Hashtable htLocalPathToRelation,
                                     DataPackage dataPackageForCreate)
        {
            if (htLocalPathToRelation.ContainsKey(dctmComponent.ComponentAbsoluteLocalPath))
            {
                return;
            }
            
            IDCTMObject dctmObjRoot = (IDCTMObject)htLocalPathToExistingDCTMObject[dctmComponent.ComponentAbsoluteLocalPath];
            // Links are rebuilt for a new object, or for an existing one when
            // VersionExistingObjectOnUpload is set and the object was not checked out. An existing
            // object that was checked out, or any existing object when versioning is off, keeps
            // its current links.
            if (dctmObjRoot == null || (DCTMPreference.VersionExistingObjectOnUpload && !dctmObjRoot.IsCheckedOut))
            {
                dctmObjRoot = (IDCTMObject)htFilePathToDCTMObject[dctmComponent.ComponentAbsoluteLocalPath];
                BuildReferences(dctmObjRoot, dctmComponent, htFilePathToDCTMObject, dataPackageForCreate);
            }
            // The component is marked as visited before recursion, so cycles through References
            // terminate.
            htLocalPathToRelation[dctmComponent.ComponentAbsoluteLocalPath] = null;

            if (dctmComponent.Children != null)
            {
                foreach (IDCTMComponent dctmComponentChild in dctmComponent.Children)
                {
                   BuildReferences(dctmComponentChild,
                                   htLocalPathToExistingDCTMObject,
                                   htFilePathToDCTMObject,
                                   htLocalPathToRelation,
                                   dataPackageForCreate);
                }
            }
            if (dctmComponent.References != null)
            {
                foreach (IDCTMComponent dctmComponentChild in dctmComponent.References)
                {
                    BuildReferences(dctmComponentChild,
                                   htLocalPathToExistingDCTMObject,
                                   htFilePathToDCTMObject,
                                   htLocalPathToRelation,
                                   dataPackageForCreate);
                }
            }
        }

        /// <summary>
        /// Clears all immediate virtual-document children of the current version of a virtual
        /// document, leaving non-VD objects untouched. It reads the child relations and then sends
        /// one Update containing a REMOVE action per child.
        /// </summary>
        private void RemoveAllExisitngVDRelation(IDCTMObject dctmObject)
        {
            try
            {
                if (dctmObject.ObjectType != DCTM_OBJECT_TYPE.VIRTUAL_DOCUMENT)
                {
                    return;
                }
                VdmRetrieveProfile objVdmRetrieveProfile = new VdmRetrieveProfile();
                objVdmRetrieveProfile.IsShouldFollowAssembly = false; /* dont retrieve the children just the relations */
                // Binding to CURRENT_VERSION_LABEL makes the retrieve read the current version's
                // child list.
                objVdmRetrieveProfile.Binding = DCTMConstants.CURRENT_VERSION_LABEL; /* just to make sure the current version is retrieved */

                OperationOptions objOperationOptions = new OperationOptions();
                objOperationOptions.VdmRetrieveProfile = objVdmRetrieveProfile;

                RelationshipProfile objRelationshipProfile = new RelationshipProfile();
                objRelationshipProfile.DepthFilter = DepthFilter.SINGLE; /* immediate children only */
                objRelationshipProfile.ResultDataMode = ResultDataMode.REFERENCE;
                objRelationshipProfile.NameFilter = RelationshipNameFilter.SPECIFIED;
                objRelationshipProfile.RelationName = "virtual_document";
                objRelationshipProfile.TargetRoleFilter = TargetRoleFilter.SPECIFIED;
                objRelationshipProfile.TargetRole = "child";
                objOperationOptions.RelationshipProfile = objRelationshipProfile;

                DataObject dataObj = VirtualDocumentService.Retrieve(new ObjectIdentity(new ObjectId(dctmObject.Id),
                                                                                            DCTMRepositoryContextInfo.RepositoryName),
                                                                                            objOperationOptions);

                objOperationOptions = new OperationOptions();

                List<VdmChildrenActionInfo> childActions = new List<VdmChildrenActionInfo>();

                foreach (Relationship relationship in dataObj.Relationships)
                {
                    ReferenceRelationship referenceRelationship = (ReferenceRelationship)relationship;
                    // Each removal node is built from the relationship's Target with late binding,
                    // matching how BuildVDRelation appends children.
                    VirtualDocumentInfo vd = new VirtualDocumentInfo(VirtualDocumentInfo.BINDING_LATE,
                                                                     CopyBehaviorMode.USE_TEMPLATE_SETTING,
                                                                     false);
                    VirtualDocumentNode childNode = new VirtualDocumentNode(referenceRelationship.Target, vd);

                    VdmChildrenActionInfo childAction = new VdmChildrenActionInfo();
                    childAction.Action = VdmChildrenAction.REMOVE;
                    childAction.Node = childNode;
                    childActions.Add(childAction);

                    List<string> versionLabels = new List<string>();
                    versionLabels.Add(DCTMConstants.CURRENT_VERSION_LABEL);

                    // The same SAME_VERSION update profile with the CURRENT label is assigned on
                    // every pass; it ends up set only when at least one child relation was found.
                    VdmUpdateProfile objVdmUpdateProfile = new VdmUpdateProfile(VersionStrategy.SAME_VERSION,
                                                                                false,
                                                                                versionLabels);
                    objOperationOptions.VdmUpdateProfile = objVdmUpdateProfile;
                }

                // The Update call is made even when childActions is empty.
                VirtualDocumentService.Update(new DataObject(new ObjectIdentity(new ObjectId(dctmObject.Id),
                                                                                            DCTMRepositoryContextInfo.RepositoryName)),
                                                                           childActions, objOperationOptions);
            }
            catch (Exception ex)
            {
                throw ex.InnerException == null ? ex : ex.InnerException;
            }
        }
 
        /// <summary>
        /// Rebuilds the virtual-document children of dctmObjRoot from the component's Children. It
        /// removes every existing child, appends each child that has an object in
        /// htFilePathToDCTMObject, and then queues property updates that tag each new relation with
        /// the child's relative path. It skips folders, a null root and roots without a Frame
        /// format.
        /// </summary>
        private void BuildVDRelation(IDCTMObject dctmObjRoot,
                                     IDCTMComponent dctmComponent,
                                     Hashtable htFilePathToDCTMObject,
                                     DataPackage dataPackageForUpdate)
        {
            if(dctmObjRoot == null || dctmComponent.ComponentIsFolder || !IsFrameDocType(dctmObjRoot))
            {
                return;
            }
            RemoveAllExisitngVDRelation(dctmObjRoot);

            List<VdmChildrenActionInfo> listToDctmObj = new List<VdmChildrenActionInfo>();
            // This list holds the components in append order, so the relation objects queried
            // afterwards can be paired with them by index.
            List<IDCTMComponent> listFromDctmComponent = new List<IDCTMComponent>();
            if (dctmComponent.Children != null)
            {
                foreach (IDCTMComponent dctmComponentChild in dctmComponent.Children)
                {
                    IDCTMObject dctmObjChild = (IDCTMObject)htFilePathToDCTMObject[dctmComponentChild.ComponentAbsoluteLocalPath];
                    if (dctmObjChild != null)
                    {
                        VirtualDocumentInfo vd = new VirtualDocumentInfo(VirtualDocumentInfo.BINDING_LATE, 
                                                                         CopyBehaviorMode.USE_TEMPLATE_SETTING,
                                                                         false);
                        VirtualDocumentNode childNode = new VirtualDocumentNode(new ObjectIdentity(new ObjectId(dctmObjChild.Id), 
                                                                                                   DCTMRepositoryContextInfo.RepositoryName), 
                                                                                vd);
                        VdmChildrenActionInfo childAction = new VdmChildrenActionInfo();
                        childAction.Action = VdmChildrenAction.APPEND;
                        childAction.Node = childNode;
                        listToDctmObj.Add(childAction);
                        listFromDctmComponent.Add(dctmComponentChild);
                    }
                }
            }

            // MERGE_LIST with the final true argument asks the service to update the parent's
            // assembly information along with the appended nodes.
            VdmUpdateProfile objVdmUpdateProfile = new VdmUpdateProfile(VersionStrategy.SAME_VERSION,
                                                                    false,
                                                                    new List<String>(),
                                                                    ListUpdateMethod.MERGE_LIST,
                                                                    true /*update parent assembly info, choose "true" if you want to  
                                                                           fix referential integrity after addition and you are adding 
                                                                           in-memory nodes*/);
                
            ContentTransferProfile objContentTransferProfile = new ContentTransferProfile();
            objContentTransferProfile.TransferMode = ContentTransferMode.UCF;

            // The VD update checks in the root only, makes it current and deletes the local file,
            // using the same flag order as in CheckIn.
            CheckinProfile objCheckinProfile = new CheckinProfile(true, true);
            objCheckinProfile.IsCheckinOnlyVDMRoot = true;

            OperationOptions objOperationOptions = new OperationOptions();
            objOperationOptions.CheckinProfile = objCheckinProfile;
            objOperationOptions.VdmUpdateProfile = objVdmUpdateProfile;
            objOperationOptions.ContentTransferProfile = objContentTransferProfile;

            using (new DCTMUCFDirectory())
            {
                VirtualDocumentService.Update(new DataObject(new ObjectIdentity(new ObjectId(dctmObjRoot.Id),
                                                                                            DCTMRepositoryContextInfo.RepositoryName)),
                                                                           listToDctmObj, objOperationOptions);
            }


            // Re-queries the relation objects on the root's id and pairs the n-th relation with
            // the n-th appended component. This relies on the query returning exactly the appended
            // relations in append order; a longer result would index past listFromDctmComponent.
            DCTMVDRelations dctmVDRelations = GetVDRealtions(dctmObjRoot.Id);
            int nDctmVdRelationIndex = 0;
            foreach(DCTMVDRelation dctmVdRelation in dctmVDRelations)
            {
                DataObject dataObj = new DataObject(new ObjectIdentity(new ObjectId(dctmVdRelation.Id), 
                                                                    DCTMRepositoryContextInfo.RepositoryName));
                dataObj.Properties = new PropertySet();
                // Tags each relation with FM_ATTR and the child's relative path, and marks its
                // containment type as a child link. The caller applies these updates in one
                // ObjectService.Update.
                dataObj.Properties.Set<String>(DCTMConstants.ATTR_VIRTUAL_DOCUMENT_RELATION_DESCRIPTION, 
                                               DCTMConstants.FM_ATTR + listFromDctmComponent[nDctmVdRelationIndex++].ComponentRelativeFilePath);
                dataObj.Properties.Set<String>(DCTMConstants.ATTR_RELATION_CONTAIN_TYPE,
                                               DCTMConstants.ATTR_RELATION_CONTAIN_TYPE_CHILD_LINK);
                dataPackageForUpdate.AddDataObject(dataObj);
            }
        }

        /// <summary>
        /// Update-time counterpart of BuildReferencesForExistingObject, rebuilding virtual-document
        /// children instead of peer links. It has the same visited and check-in-set guards, walks
        /// only Children, and marks a component after its children.
        /// </summary>
        private void BuildVDRelationForExistingObject(IDCTMComponent dctmComponent,
                                                      Hashtable htLocalPathToRelation,
                                                      Hashtable htLocalPathToObjectForUpdate,
                                                      Hashtable htLocalPathToExistingDCTMObject,
                                                      DataPackage dataPackageForUpdate)
        {
            if (htLocalPathToRelation.ContainsKey(dctmComponent.ComponentAbsoluteLocalPath) ||
                !htLocalPathToObjectForUpdate.ContainsKey(dctmComponent.ComponentAbsoluteLocalPath))
            {
                return;
            }

            IDCTMObject dctmObjRoot = (IDCTMObject)htLocalPathToExistingDCTMObject[dctmComponent.ComponentAbsoluteLocalPath];
            // The pre-existing object map serves both as the root source and as the child lookup,
            // so children that exist only as new objects are not appended here.
            BuildVDRelation(dctmObjRoot, dctmComponent, htLocalPathToExistingDCTMObject, dataPackageForUpdate);

            if (dctmComponent.Children != null)
            {
                foreach (IDCTMComponent dctmComponentChild in dctmComponent.Children)
                {
                   BuildVDRelationForExistingObject(dctmComponentChild,
                                                    htLocalPathToRelation,
                                                    htLocalPathToObjectForUpdate,
                                                    htLocalPathToExistingDCTMObject,
                                                    dataPackageForUpdate);
                }
            }

            htLocalPathToRelation[dctmComponent.ComponentAbsoluteLocalPath] = null;
        }

        /// <summary>
        /// Upload-time counterpart of the five-argument BuildReferences, with the same root choice,
        /// visited marking before recursion, and traversal of both Children and References.
        /// </summary>
        private void BuildVDRelation(IDCTMComponent dctmComponent,
                                     Hashtable htLocalPathToExistingDCTMObject,
                                     Hashtable htFilePathToDCTMObject,
                                     Hashtable htLocalPathToRelation,
                                     DataPackage dataPackageForUpdate)
        {
            if (htLocalPathToRelation.ContainsKey(dctmComponent.ComponentAbsoluteLocalPath))
            {
                return;
            }
            
            IDCTMObject dctmObjRoot = (IDCTMObject)htLocalPathToExistingDCTMObject[dctmComponent.ComponentAbsoluteLocalPath];
            // The same rule as for peer links decides which roots get their virtual-document
            // children rebuilt during an upload.
            if (dctmObjRoot == null || (DCTMPreference.VersionExistingObjectOnUpload && !dctmObjRoot.IsCheckedOut))
            {
                dctmObjRoot = (IDCTMObject)htFilePathToDCTMObject[dctmComponent.ComponentAbsoluteLocalPath];
                BuildVDRelation(dctmObjRoot, dctmComponent, htFilePathToDCTMObject, dataPackageForUpdate);
            }
            htLocalPathToRelation[dctmComponent.ComponentAbsoluteLocalPath] = null;

            if (dctmComponent.Children != null)
            {
                foreach (IDCTMComponent dctmComponentChild in dctmComponent.Children)
                {
                    BuildVDRelation(dctmComponentChild,
                                    htLocalPathToExistingDCTMObject,
                                    htFilePathToDCTMObject,
                                    htLocalPathToRelation,
                                    dataPackageForUpdate);
                }
            }

            if (dctmComponent.References != null)
            {
                foreach (IDCTMComponent dctmComponentChild in dctmComponent.References)
                {
                    BuildVDRelation(dctmComponentChild,
                                    htLocalPathToExistingDCTMObject,
                                    htFilePathToDCTMObject,
                                    htLocalPathToRelation,
                                    dataPackageForUpdate);
                }
            }
        }

        /// <summary>
        /// Walks the component tree and fills two inverse maps: repository container path to the
        /// local paths it should hold, and local path to every container path it belongs in. It
        /// also records each local path's format. Returning on a repeated (local path, container)
        /// pair prevents double entries and stops cycles among references.
        /// </summary>
        private void BuildObjectLocationMaps(String strFolderOrCabinetPath,
                                             IDCTMComponent dctmComponent,
                                             Hashtable htLocalObjectPathToFormat,
                                             Hashtable htDCTMContainerPathToLocalObjectPath, 
                                             Hashtable htLocalObjectPathToDCTMContainerPaths,
                                             bool bCheckIfFileExistsLocally)
        {
            if (dctmComponent.ComponentIsFolder)
            {
                // A missing local folder is always skipped together with its whole subtree,
                // regardless of bCheckIfFileExistsLocally.
                if (!Directory.Exists(dctmComponent.ComponentAbsoluteLocalPath))
                {
                    return;
                }
            }
            else if (bCheckIfFileExistsLocally && !File.Exists(dctmComponent.ComponentAbsoluteLocalPath))
            {
                return;
            }

            if (!htDCTMContainerPathToLocalObjectPath.ContainsKey(strFolderOrCabinetPath))
            {
                htDCTMContainerPathToLocalObjectPath[strFolderOrCabinetPath] = new List<string>();
            }

            if(!htLocalObjectPathToDCTMContainerPaths.ContainsKey(dctmComponent.ComponentAbsoluteLocalPath))
            {
                htLocalObjectPathToDCTMContainerPaths[dctmComponent.ComponentAbsoluteLocalPath] = new List<string>();
            }

            List<string> listLocalPaths = (List<string>)htDCTMContainerPathToLocalObjectPath[strFolderOrCabinetPath];
            List<string> listDCTMContainerPaths = (List<string>)htLocalObjectPathToDCTMContainerPaths[dctmComponent.ComponentAbsoluteLocalPath];

            // The same local file may legitimately sit in several containers, but each pairing is
            // recorded only once.
            if (listDCTMContainerPaths.Contains(strFolderOrCabinetPath))
            {
                return;
            }
            
            listDCTMContainerPaths.Add(strFolderOrCabinetPath);
            if (!listLocalPaths.Contains(dctmComponent.ComponentAbsoluteLocalPath))
            {
                listLocalPaths.Add(dctmComponent.ComponentAbsoluteLocalPath);
            }
            
            // A null component format becomes UNKNOWN_FORMAT; a later visit of the same local path
            // overwrites this entry with that visit's format.
            htLocalObjectPathToFormat[dctmComponent.ComponentAbsoluteLocalPath] = dctmComponent.ComponentFormat != null ? 
                                                                                  dctmComponent.ComponentFormat : 
                                                                                  DCTMConstants.UNKNOWN_FORMAT;

            if (dctmComponent.ComponentIsFolder)
            {
                // For a folder component, the container path for its children is extended by the
                // local folder's last name segment; for example, "/Cab/Docs" and local "C:\w\img"
                // give "/Cab/Docs/img".
                int nIndex = dctmComponent.ComponentAbsoluteLocalPath.LastIndexOf(Path.DirectorySeparatorChar);
                string strSubFolderName = dctmComponent.ComponentAbsoluteLocalPath.Substring(nIndex + 1);
                strFolderOrCabinetPath = strFolderOrCabinetPath + "/" + strSubFolderName;
            }

            if (dctmComponent.Children != null)
            {
                foreach (IDCTMComponent dctmComponentChild in dctmComponent.Children)
                {
                    // The child's relative file path is resolved against the current container,
                    // and everything before the final '/' is used as the child's container path.
                    string strChildFolderOrCabinetPath = DCTMUtils.BuildRelativePathToAbsoluteDCTMPath(strFolderOrCabinetPath, 
                                                                                              dctmComponentChild.ComponentRelativeFilePath);
                    int nLastIndex = strChildFolderOrCabinetPath.LastIndexOf('/');
                    string strParentPath = strChildFolderOrCabinetPath.Substring(0, nLastIndex);

                    BuildObjectLocationMaps(strParentPath,
                                            dctmComponentChild,
                                            htLocalObjectPathToFormat,
                                            htDCTMContainerPathToLocalObjectPath, 
                                            htLocalObjectPathToDCTMContainerPaths,
                                            bCheckIfFileExistsLocally);
                    // A folder child gets an entry for its own container path even when it holds
                    // no files, so that container is still created or resolved later.
                    if (dctmComponentChild.ComponentIsFolder && !htDCTMContainerPathToLocalObjectPath.ContainsKey(strChildFolderOrCabinetPath))
                    {
                        htDCTMContainerPathToLocalObjectPath[strChildFolderOrCabinetPath] = new List<string>();
                    }
                }
            }

            // References are mapped the same way as children, but they do not get empty container
            // entries.
            if (dctmComponent.References != null)
            {
                foreach (IDCTMComponent dctmComponentReference in dctmComponent.References)
                {
                    string strReferenceFolderOrCabinetPath = DCTMUtils.BuildRelativePathToAbsoluteDCTMPath(strFolderOrCabinetPath,
                                                                                              dctmComponentReference.ComponentRelativeFilePath);
                    int nLastIndex = strReferenceFolderOrCabinetPath.LastIndexOf('/');
                    string strParentPath = strReferenceFolderOrCabinetPath.Substring(0, nLastIndex);

                    BuildObjectLocationMaps(strParentPath,
                                            dctmComponentReference,
                                            htLocalObjectPathToFormat,
                                            htDCTMContainerPathToLocalObjectPath, 
                                            htLocalObjectPathToDCTMContainerPaths,
                                            bCheckIfFileExistsLocally);
                }
            }
        }

        /// <summary>
        /// Resolves existing repository objects for an Update without creating anything. For each
        /// container path the container is looked up, with GetObjectOnRepPath on a cache miss, and
        /// each local file name in its list is matched to a same-named non-folder child. Containers
        /// that cannot be found are skipped, so their files count as absent.
        /// </summary>
        private void GetExistingObjects(Hashtable htDCTMContainerPathToLocalObjectPath,
                                        Hashtable htLocalObjectPathToDCTMContainerPaths,
                                        Hashtable htLocalPathToDCTMObject,
                                        Hashtable htDCTMContainerPathToDCTMObject)
        {
            Hashtable htDCTMContainerPathToChildren = new Hashtable();// to make sure to fetch the containment list once and hence save on round trips to the server
            foreach (DictionaryEntry kvp in htDCTMContainerPathToLocalObjectPath)
            {
                string strFolderOrCabinetPath = (string)kvp.Key;
                List<String> listLocalPaths = (List<string>)kvp.Value;

                IDCTMObject dctmObj = (IDCTMObject)htDCTMContainerPathToDCTMObject[strFolderOrCabinetPath];
                // The key test, rather than a null test, lets a container cached as null by an
                // earlier path walk count as already resolved; it is then caught by the null check
                // below.
                if (!htDCTMContainerPathToDCTMObject.ContainsKey(strFolderOrCabinetPath))
                {
                    /* check if the cabinet alone exists, otherwise keep the objects corresponding to local sub folders also to NULL 
                      or simply do not have them as part of the hash table... for now I am planning to not have them in the hash table, 
                      this would be treated as "new objects", so no need to do client side sub folder concatenation which means the logic 
                      would be same for cabinets and sub folders=> no additional logic for sub folders */
                    dctmObj = GetObjectOnRepPath(strFolderOrCabinetPath, 
                                                 htDCTMContainerPathToDCTMObject, 
                                                 htDCTMContainerPathToChildren,
                                                 true);
                    if (dctmObj == null)
                    {
                        continue;
                    }
                    
                    htDCTMContainerPathToDCTMObject[strFolderOrCabinetPath] = dctmObj;
                }

                // The children table is shared with GetObjectOnRepPath, so a listing fetched
                // during the path walk is reused here.
                IDCTMObjects dctmChildren = (IDCTMObjects)htDCTMContainerPathToChildren[strFolderOrCabinetPath];
                if (dctmChildren == null)
                {
                    if (dctmObj == null)
                    {
                        continue;
                    }
                    dctmChildren = dctmObj.GetChildren(true /*only files*/);
                    htDCTMContainerPathToChildren[strFolderOrCabinetPath] = dctmChildren;
                }
                foreach (string strLocalPath in listLocalPaths)
                {
                    // Local directories are containers, not documents, so only file paths are
                    // matched against children.
                    if (!Directory.Exists(strLocalPath))
                    {
                        int nFileNameIndex = strLocalPath.LastIndexOf(Path.DirectorySeparatorChar);
                        string strFileName = strLocalPath.Substring(nFileNameIndex + 1);

                        // The first same-named non-folder child wins; matching uses only the file
                        // name, not the rest of the local path.
                        foreach (IDCTMObject dctmChild in dctmChildren)
                        {
                            if (strFileName == dctmChild.Name &&
                                !(dctmChild is DCTMFolderObject) /* files only-> which may or maynot be virtual documents*/)
                            {
                                htLocalPathToDCTMObject[strLocalPath] = dctmChild;
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Upload-time variant of GetExistingObjects: any container path not yet cached is created
        /// with CreateContainer, so every listed container ends up with an object before its
        /// children are matched.
        /// </summary>
        private void CreateContainersAndGetExistingObjects(Hashtable htDCTMContainerPathToLocalObjectPath,
                                                           Hashtable htLocalObjectPathToDCTMContainerPaths,
                                                           Hashtable htLocalPathToDCTMObject,
                                                           Hashtable htDCTMContainerPathToDCTMObject)
        {
            Hashtable htDCTMContainerPathToChildren = new Hashtable();// to make sure to fetch the containment list once and hence save on round trips to the server
            foreach (DictionaryEntry kvp in htDCTMContainerPathToLocalObjectPath)
            {
                string strFolderOrCabinetPath = (string)kvp.Key;
                List<String> listLocalPaths = (List<string>)kvp.Value;

                if (!htDCTMContainerPathToDCTMObject.ContainsKey(strFolderOrCabinetPath))
                {
                    CreateContainer(strFolderOrCabinetPath, htDCTMContainerPathToDCTMObject, htDCTMContainerPathToChildren);
                }

                // After CreateContainer this lookup is expected to hold the container; a failure
                // there would already have thrown out of the loop.
                IDCTMObject dctmObj = (IDCTMObject)htDCTMContainerPathToDCTMObject[strFolderOrCabinetPath];
                
                IDCTMObjects dctmChildren = (IDCTMObjects)htDCTMContainerPathToChildren[strFolderOrCabinetPath];
                if (dctmChildren == null)
                {
                    dctmChildren = dctmObj.GetChildren(true /*only files*/);
                    htDCTMContainerPathToChildren[strFolderOrCabinetPath] = dctmChildren;
                }
                foreach (string strLocalPath in listLocalPaths)
                {
                    if (!Directory.Exists(strLocalPath))
                    {
                        int nFileNameIndex = strLocalPath.LastIndexOf(Path.DirectorySeparatorChar);
                        string strFileName = strLocalPath.Substring(nFileNameIndex + 1);

                        foreach (IDCTMObject dctmChild in dctmChildren)
                        {
                            if (strFileName == dctmChild.Name &&
                                !(dctmChild is DCTMFolderObject) /* files only-> which may or maynot be virtual documents*/)
                            {
                                htLocalPathToDCTMObject[strLocalPath] = dctmChild;
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds one DCTMObjectInfo per local file that has no existing object and creates them
        /// all with one CreateObjects call. Each new object is linked into every container path
        /// recorded for it. The results are mapped back by local path into
        /// htLocalPathToNewDCTMObject.
        /// </summary>
        private void CreateNewObjects(Hashtable htLocalObjectPathToFormat, 
                                      Hashtable htLocalPathToExistingDCTMObject, 
                                      Hashtable htDCTMContainerPathToDCTMObject,
                                      Hashtable htLocalObjectPathToDCTMContainerPaths,
                                      Hashtable htLocalPathToNewDCTMObject,
                                      bool isLegacy)
        {
            List<DCTMObjectInfo> listDCTMObjectInfo = new List<DCTMObjectInfo>();
            
            foreach (DictionaryEntry kvp in htLocalObjectPathToDCTMContainerPaths)
            {
                string strLocalPath = (string)kvp.Key;
                List<string> listDCTMContainerPaths = (List<string>)kvp.Value;

                // Paths with an existing object are handled by versioning, and directories were
                // already created as containers, so both are skipped here.
                if (htLocalPathToExistingDCTMObject.ContainsKey(strLocalPath) || Directory.Exists(strLocalPath))
                {
                    continue;
                }

                int nFileNameIndex = strLocalPath.LastIndexOf(Path.DirectorySeparatorChar);
                string strFileName = strLocalPath.Substring(nFileNameIndex + 1);
                string strFormat = (string)htLocalObjectPathToFormat[strLocalPath];

                DCTMObjectInfo dctmObjectInfo = null;
                // Component formats for Frame documents carry the Frame type names, so the
                // recorded format doubles as the object type below.
                if (IsFrameDocType(strFormat))
                {
                   dctmObjectInfo = new DCTMObjectInfo(strFileName, strFormat);
                   if (!isLegacy)
                   {
                       // For non-legacy components each Frame type name maps to its matching
                       // content format; for example, DCTM_BOOK_TYPE_NAME becomes FM_BOOK_FORMAT.
                       if (strFormat == DCTMConstants.DCTM_FM_TYPE_NAME)
                       {
                           dctmObjectInfo.Format = DCTMConstants.FM_DOC_FORMAT;
                       }
                       else if (strFormat == DCTMConstants.DCTM_MIF_TYPE_NAME)
                       {
                           dctmObjectInfo.Format = DCTMConstants.FM_MIF_FORMAT;
                       }
                       else if (strFormat == DCTMConstants.DCTM_BOOK_TYPE_NAME)
                       {
                           dctmObjectInfo.Format = DCTMConstants.FM_BOOK_FORMAT;
                       }
                       else if (strFormat == DCTMConstants.DCTM_BOOK_MIF_TYPE_NAME)
                       {
                           dctmObjectInfo.Format = DCTMConstants.FM_BOOK_MIF_FORMAT;
                       }
                       else
                       {
                           dctmObjectInfo.Format = DCTMConstants.UNKNOWN_FORMAT;
                       }
                   }
                   else
                   {
                        // Legacy components store Frame content under UNKNOWN_FORMAT while still
                        // using the Frame type.
                        dctmObjectInfo.Format = DCTMConstants.UNKNOWN_FORMAT;
                   }
                }
                else
                {
                    // Everything else is created as a plain DOCUMENT_TYPE_NAME object with the
                    // component's own format.
                    dctmObjectInfo = new DCTMObjectInfo(strFileName, DCTMConstants.DOCUMENT_TYPE_NAME);
                    dctmObjectInfo.Format = strFormat;
                }

                dctmObjectInfo.ContentFilePath = strLocalPath;
                // The container list is copied into an array, so each created object gets one
                // folder relationship per recorded container.
                string[] strParentPaths = new string[listDCTMContainerPaths.Count];
                listDCTMContainerPaths.CopyTo(strParentPaths);
                dctmObjectInfo.ParentObjectPath = strParentPaths;
                listDCTMObjectInfo.Add(dctmObjectInfo);
            }

            // CreateObjects returns objects in the order of listDCTMObjectInfo, so the index
            // pairing below assigns each local path its own new object.
            IDCTMObjects dctmObjs = CreateObjects(listDCTMObjectInfo, htDCTMContainerPathToDCTMObject);
            int nDCTMObjIndex = 0;
            foreach(DCTMObjectInfo dctmObjInfo in listDCTMObjectInfo)
            {
                htLocalPathToNewDCTMObject[dctmObjInfo.ContentFilePath] = dctmObjs.Get(nDCTMObjIndex++);
            }
        }

       /// <summary>
       /// Sorts the existing objects along the component tree into three maps by check-out state.
       /// Objects checked out locally by the connected user go into the XML map, keyed by
       /// ComponentAlternateLocalPath, or into the non-XML map, keyed by the absolute path. Objects
       /// checked out by others go into the locked map. Children are visited only below components
       /// that have an existing object.
       /// </summary>
       private void GetObjectsForCheckIn(IDCTMComponent dctmComponent,
                                         Hashtable htLocalPathToExistingDCTMObject,
                                         Hashtable htLocalPathToXmlObject,
                                         Hashtable htLocalPathToNonXmlObject,
                                         Hashtable htLocalPathToLockedObjectByOtherUsers)
        {
            IDCTMObject dctmObj = (IDCTMObject)htLocalPathToExistingDCTMObject[dctmComponent.ComponentAbsoluteLocalPath];

            if (dctmObj != null)
            {
                if (dctmObj.IsCheckedoutLocally)
                {
                    // Compares against the UserName set by SetConnectedUser, so Init must have run
                    // first.
                    if (dctmObj.Checked_Out_By == DCTMRepositoryContextInfo.UserName)
                    {
                        if (dctmObj.ObjectFormat == DCTM_OBJECT_FORMAT.XML)
                        {
                            // XML objects are keyed by their alternate local path, so they are
                            // checked in from that file rather than from the component's main
                            // path.
                            htLocalPathToXmlObject[dctmComponent.ComponentAlternateLocalPath] = dctmObj;
                        }
                        else
                        {
                            htLocalPathToNonXmlObject[dctmComponent.ComponentAbsoluteLocalPath] = dctmObj;
                        }
                    }
                    else
                    {
                         htLocalPathToLockedObjectByOtherUsers[dctmComponent.ComponentAbsoluteLocalPath] = dctmObj;
                    }
                }
                if (dctmComponent.Children != null)
                {
                    foreach (IDCTMComponent dctmComponentChild in dctmComponent.Children)
                    {
                        GetObjectsForCheckIn(dctmComponentChild,
                         htLocalPathToExistingDCTMObject,
                         htLocalPathToXmlObject,
                         htLocalPathToNonXmlObject,
                         htLocalPathToLockedObjectByOtherUsers);
                    }
                }
            }
        }

        /// <summary>
        /// Checks in, for Update, every object the connected user has checked out locally along the
        /// component tree. Non-XML objects are checked in first, then XML objects, and the recorded
        /// checked-out local files are deleted afterwards.
        /// </summary>
        private void UpdateExistingObjects(IDCTMComponent dctmComponent,
                                           Hashtable htLocalPathToExistingDCTMObject,
                                           IDCTMCheckInParam dctmCheckInParam, 
                                           Hashtable htLocalPathToObjectForUpdate,
                                           Hashtable htLocalPathToLockedObjectByOtherUsers)
        {
            Hashtable htLocalAltPathToDctmObject = new Hashtable();
            GetObjectsForCheckIn(dctmComponent, htLocalPathToExistingDCTMObject, htLocalAltPathToDctmObject, htLocalPathToObjectForUpdate, htLocalPathToLockedObjectByOtherUsers);
            // A copy of the caller's parameters is used, with DeleteLocalFile and
            // CheckInOnlyVDMRoot always forced to true.
            DCTMCheckInParam dctmCheckInParamProper = new DCTMCheckInParam();
            dctmCheckInParamProper.DeleteLocalFile = true;
            dctmCheckInParamProper.CheckInOnlyVDMRoot = true;
            dctmCheckInParamProper.Description = dctmCheckInParam.Description;
            dctmCheckInParamProper.Version_Label = dctmCheckInParam.Version_Label;
            dctmCheckInParamProper.MakeCurrent = dctmCheckInParam.MakeCurrent;
            dctmCheckInParamProper.KeepCheckedout = dctmCheckInParam.KeepCheckedout;
            dctmCheckInParamProper.Versioning_Strategy = dctmCheckInParam.Versioning_Strategy;
            List<string> listLocalPathCheckedout = new List<string>();

            // Checked-out file paths are collected before the check-in because, without
            // MakeCurrent, CheckIn replaces the map's values with newly fetched objects.
            foreach (DictionaryEntry kvp in htLocalPathToObjectForUpdate)
            {
                string strCheckedOutLocalPath = ((IDCTMObject)kvp.Value).GetCheckedoutFilePath();
                if (!String.IsNullOrEmpty(strCheckedOutLocalPath))
                {
                    listLocalPathCheckedout.Add(strCheckedOutLocalPath);
                }
            }
            // Passing htLocalPathToObjectForUpdate lets CheckIn write the refreshed current
            // versions back into the caller's map when MakeCurrent is false.
            CheckIn(new Hashtable(), htLocalPathToObjectForUpdate, dctmCheckInParamProper);
            CheckIn(new Hashtable(), htLocalAltPathToDctmObject, dctmCheckInParamProper);

            foreach (string strLocalPath in listLocalPathCheckedout)
            {
                try
                {
                    // A failed delete is swallowed so that one locked local file does not fail an
                    // update that has already been checked in.
                    File.Delete(strLocalPath);
                }
                catch (Exception)
                {/* generally should succeed, if it doesnt then thats probably because someone has opened the file */
                }
            }
        }

        /// <summary>
        /// Versions existing objects during Upload. Each matching object that is not checked out is
        /// checked out without content and checked back in from the local file as a new current
        /// version, using VersionStrategyForExistingObjectOnUpload.
        /// </summary>
        private void UpdateExistingObjects(Hashtable htLocalObjectPathToFormat, Hashtable htLocalPathToExistingDCTMObject)
        {
            DCTMObjects objectsToCheckout = new DCTMObjects();
            Hashtable htLocalPathToExistingDCTMObjToUpdate = new Hashtable();

            foreach (DictionaryEntry kvp in htLocalPathToExistingDCTMObject)
            {
                String strLocalPath = (string)kvp.Key;
                IDCTMObject existingDctmObj = (IDCTMObject)kvp.Value;
                bool bFormatMatches = false;

                String strNewObjFormat = (String)htLocalObjectPathToFormat[strLocalPath];
                // A Frame local file must replace a Frame-format object; any other file must match
                // the existing Format exactly and the existing object must not be a Frame
                // document.
                if (IsFrameDocType(strNewObjFormat))
                {
                    bFormatMatches = IsFrameDocType(existingDctmObj);
                }
                else
                {
                    bFormatMatches = (strNewObjFormat == existingDctmObj.Format && !IsFrameDocType(existingDctmObj));
                }

                // Objects already checked out are left alone, as are format mismatches; neither is
                // versioned.
                if (!existingDctmObj.IsCheckedOut && bFormatMatches)
                {
                    objectsToCheckout.Add(existingDctmObj);

                    htLocalPathToExistingDCTMObjToUpdate[strLocalPath] = existingDctmObj;
                }
            }

            // With nothing to version, both service calls are skipped.
            if (objectsToCheckout.Count == 0)
            {
                return;
            }

            DCTMCheckoutParam checkoutParam = new DCTMCheckoutParam();
            // Only the roots are checked out and no content is downloaded, because the new content
            // comes from the local files.
            checkoutParam.RootOnly = true;
            checkoutParam.DownloadContent = false;
            CheckOut(objectsToCheckout, checkoutParam);

            DCTMCheckInParam checkInParam = new DCTMCheckInParam();
            checkInParam.CheckInOnlyVDMRoot = checkInParam.MakeCurrent = true;
            // Local files are kept and the objects are released after check-in, unlike the Update
            // path, which deletes its checked-out copies.
            checkInParam.DeleteLocalFile = checkInParam.KeepCheckedout = false;
            checkInParam.Versioning_Strategy = DCTMPreference.VersionStrategyForExistingObjectOnUpload;
            CheckIn(htLocalObjectPathToFormat, htLocalPathToExistingDCTMObjToUpdate, checkInParam);
        }

        /// <summary>
        /// Uploads a local component tree under a repository path and returns the root object
        /// re-read by id. The order of steps is fixed: map locations, create containers and match
        /// existing objects, refuse a checked-out root, create new objects, optionally version
        /// existing ones, rebuild virtual-document children, then create peer links.
        /// </summary>
        public IDCTMObject Upload(String strFolderOrCabinetPath, IDCTMComponent dctmComponent)
        {
            try
            {
                /* resolve dctm path -> object mapping */
                Hashtable htLocalPathToNewFormat = new Hashtable();
                Hashtable htDCTMContainerPathToPendingLocalPaths = new Hashtable();
                Hashtable htLocalPathToDCTMContainerPaths = new Hashtable();

                // Trailing slashes are removed so path concatenation stays consistent;
                // "/Cab/Docs/" becomes "/Cab/Docs".
                strFolderOrCabinetPath = strFolderOrCabinetPath.TrimEnd(new char[] { '/' });
                BuildObjectLocationMaps(strFolderOrCabinetPath,
                                        dctmComponent,
                                        htLocalPathToNewFormat,
                                        htDCTMContainerPathToPendingLocalPaths,
                                        htLocalPathToDCTMContainerPaths,
                                        true);

                /* Create the containment and resolve what objects already exist */
                Hashtable htLocalPathToExistingDCTMObject = new Hashtable();
                Hashtable htDCTMContainerPathToDCTMObject = new Hashtable();
                CreateContainersAndGetExistingObjects(htDCTMContainerPathToPendingLocalPaths,
                                                      htLocalPathToDCTMContainerPaths,
                                                      htLocalPathToExistingDCTMObject,
                                                      htDCTMContainerPathToDCTMObject);

                // XML-format objects are left out of this map. Local paths whose only match is an
                // XML object are therefore not treated as existing by CreateNewObjects and
                // UpdateExistingObjects.
                Hashtable htLocalPathToExistingFMObject = new Hashtable();
                foreach (DictionaryEntry kvp in htLocalPathToExistingDCTMObject)
                {
                    if (((DCTMObject)kvp.Value).ObjectFormat != DCTM_OBJECT_FORMAT.XML)
                    {
                        htLocalPathToExistingFMObject[kvp.Key] = kvp.Value;
                    }
                }

                /* Bail out if the root object already exists and is checked out */
                IDCTMObject rootObj = (IDCTMObject)htLocalPathToExistingFMObject[dctmComponent.ComponentAbsoluteLocalPath];
                // The check throws before any object is created, so a checked-out root fails the
                // upload early.
                if (rootObj != null && rootObj.IsCheckedOut)
                {
                    throw new DCTMException(DCTM_ERROR.INVALID_PARAMETERS, DCTMErrorStrings.DCTM_OBJECT_CHECKED_OUT);
                }

                /* Create new objects */
                Hashtable htNewLocalPathToDCTMObject = new Hashtable();
                CreateNewObjects(htLocalPathToNewFormat, 
                                 htLocalPathToExistingFMObject, 
                                 htDCTMContainerPathToDCTMObject, 
                                 htLocalPathToDCTMContainerPaths, 
                                 htNewLocalPathToDCTMObject,
                                 dctmComponent.IsLegacyComponent);

                /* checkout the preexisting objects and replace them with a new version */
                if (DCTMPreference.VersionExistingObjectOnUpload)
                {
                    UpdateExistingObjects(htLocalPathToNewFormat, htLocalPathToExistingFMObject);
                }

                /* resolve existing vd relations and update to reflect current folder relations */
                Hashtable htLocalPathToRelation = new Hashtable();
                // Starts from all existing objects, including XML ones, then overlays the new
                // objects, so relation builders can resolve every local path that now has a
                // repository object.
                Hashtable htFilePathToDCTMObject = new Hashtable(htLocalPathToExistingDCTMObject);
                foreach (DictionaryEntry kvp in htNewLocalPathToDCTMObject)
                {
                    htFilePathToDCTMObject[kvp.Key] = kvp.Value;
                }
                DataPackage dataPackageForUpdateRelation = new DataPackage();
                BuildVDRelation(dctmComponent, htLocalPathToExistingFMObject, htFilePathToDCTMObject, htLocalPathToRelation, dataPackageForUpdateRelation);
                // The visited table is cleared so the peer-link pass walks the same tree from
                // scratch.
                htLocalPathToRelation.Clear();
                if (dataPackageForUpdateRelation.DataObjects.Count > 0)
                {
                    // Relation property updates and peer-link creations are each sent in one
                    // batch, and only when something was queued.
                    ObjectService.Update(dataPackageForUpdateRelation, null);
                }

                /* resolve source -> target peer link relations */
                DataPackage dataPackageForCreateRelation = new DataPackage();
                BuildReferences(dctmComponent, htLocalPathToExistingFMObject, htFilePathToDCTMObject, htLocalPathToRelation, dataPackageForCreateRelation);
                if (dataPackageForCreateRelation.DataObjects.Count > 0)
                {
                    ObjectService.Create(dataPackageForCreateRelation, null);
                }

                // An existing root, of any format, takes precedence over a newly created one, and
                // the result is re-read by id so it reflects the latest server state.
                rootObj = (IDCTMObject)htLocalPathToExistingDCTMObject[dctmComponent.ComponentAbsoluteLocalPath];
                rootObj = rootObj == null ? (IDCTMObject)htNewLocalPathToDCTMObject[dctmComponent.ComponentAbsoluteLocalPath]
                                          : rootObj;
                return rootObj == null ? null : GetObjectOnRepId(rootObj.Id);
            }
            catch (Exception ex)
            {
                throw ex.InnerException == null ? ex : ex.InnerException;
            }
        }

        /// <summary>
        /// Checks in an edited component tree whose root object the caller supplies, then rebuilds
        /// virtual-document children and peer links for the objects just checked in. Folder
        /// components are ignored.
        /// </summary>
        public void Update(String strFolderOrCabinetPath, IDCTMObject dctmRootObj, IDCTMComponent dctmComponent, IDCTMCheckInParam dctmCheckInParam)
        {
            try
            {
                if (dctmComponent.ComponentIsFolder)
                {
                    return;
                }

                /* resolve dctm path -> object mapping */
                Hashtable htLocalPathToNewFormat = new Hashtable();
                Hashtable htDCTMContainerPathToPendingLocalPaths = new Hashtable();
                Hashtable htLocalPathToDCTMContainerPaths = new Hashtable();

                // Location maps are built without the local existence check, so components missing
                // on disk are still matched to repository objects.
                strFolderOrCabinetPath = strFolderOrCabinetPath.TrimEnd(new char[] { '/' });
                BuildObjectLocationMaps(strFolderOrCabinetPath,
                                        dctmComponent,
                                        htLocalPathToNewFormat,
                                        htDCTMContainerPathToPendingLocalPaths,
                                        htLocalPathToDCTMContainerPaths,
                                        false);

                /* Try to resolve what objects already exist and account for them */
                Hashtable htLocalPathToExistingDCTMObject = new Hashtable();
                Hashtable htDCTMContainerPathToDCTMObject = new Hashtable();
                GetExistingObjects(htDCTMContainerPathToPendingLocalPaths,
                                   htLocalPathToDCTMContainerPaths,
                                   htLocalPathToExistingDCTMObject,
                                   htDCTMContainerPathToDCTMObject);
                /* use the one selected by the user on checkin, does not matter if the obj path is the actual obj path or an alternat one*/
                htLocalPathToExistingDCTMObject[dctmComponent.ComponentAbsoluteLocalPath] = dctmRootObj;

                /* Update the objects by versioning the preexisting ones */
                Hashtable htFilePathToDCTMObject = new Hashtable();
                Hashtable htLocalPathToLockedObjectByOtherUsers = new Hashtable();
                // After this call htFilePathToDCTMObject holds the checked-in non-XML objects,
                // keyed by local path, and serves as the "for update" filter in both relation
                // passes.
                UpdateExistingObjects(dctmComponent, htLocalPathToExistingDCTMObject, dctmCheckInParam, htFilePathToDCTMObject, htLocalPathToLockedObjectByOtherUsers);

                /* resolve vd relations and update to reflect current folder relations */
                Hashtable htLocalPathToRelation = new Hashtable();
                DataPackage dataPackageForUpdateRelation = new DataPackage();
                BuildVDRelationForExistingObject(dctmComponent, htLocalPathToRelation, htFilePathToDCTMObject, htLocalPathToExistingDCTMObject, dataPackageForUpdateRelation);
                htLocalPathToRelation.Clear();
                if (dataPackageForUpdateRelation.DataObjects.Count > 0)
                {
                    ObjectService.Update(dataPackageForUpdateRelation, null);
                }

                /* resolve source -> target peer link relations */
                DataPackage dataPackageForCreateRelation = new DataPackage();
                BuildReferencesForExistingObject(dctmComponent, htLocalPathToRelation, htFilePathToDCTMObject, htLocalPathToExistingDCTMObject, dataPackageForCreateRelation);
                if (dataPackageForCreateRelation.DataObjects.Count > 0)
                {
                    ObjectService.Create(dataPackageForCreateRelation, null);
                }
            }
            catch (Exception ex)
            {
                throw ex.InnerException == null ? ex : ex.InnerException;
            }
        }

        /// <summary>
        /// Downloads the primary content of one object over UCF, without properties, and returns
        /// the local file path after marking the file read-only. It returns null when the content
        /// carries no local path.
        /// </summary>
        public String DownloadReadOnlyContent(Emc.Documentum.FS.DataModel.Core.ObjectIdentity objId)
        {
            try
            {
                ContentProfile objContentProfile = new ContentProfile();
                objContentProfile.FormatFilter = FormatFilter.ANY;
                objContentProfile.PageFilter = PageFilter.PRIMARY;
                objContentProfile.PageModifierFilter = PageModifierFilter.PRIMARY;
                ContentTransferProfile objContentTransferProfile = new ContentTransferProfile();
                objContentTransferProfile.TransferMode = ContentTransferMode.UCF;
                PropertyProfile objPropertyProfile = new PropertyProfile();
                objPropertyProfile.FilterMode = PropertyFilterMode.NONE;

                OperationOptions objOperationOptions = new OperationOptions();
                objOperationOptions.ContentProfile = objContentProfile;
                objOperationOptions.PropertyProfile = objPropertyProfile;
                objOperationOptions.ContentTransferProfile = objContentTransferProfile;

                DataPackage objDataPackage = null;
                using (new DCTMUCFDirectory())
                {
                    objDataPackage = ObjectService.Get(new ObjectIdentitySet(objId), objOperationOptions);
                }
                // The first content of the first data object is cast directly to UcfContent, which
                // matches the UCF transfer mode requested above.
                UcfContent ucfContent = (UcfContent)objDataPackage.DataObjects[0].Contents[0];
                String strLocalPath = ucfContent != null ? ucfContent.LocalFilePath : null;

                if (strLocalPath != null)
                {
                    File.SetAttributes(strLocalPath, FileAttributes.ReadOnly);
                }
                return strLocalPath;
            }
            catch (Exception ex)
            {
                throw ex.InnerException == null ? ex : ex.InnerException;
            }
        }

        /// <summary>
        /// Recursive download for virtual documents. It retrieves the object with its VD
        /// relationships, downloads every referenced child first, then returns this object's local
        /// path. objectMap records visited ids, so each object is fetched once per top-level call;
        /// for example, in a cycle A to B to A, the second visit of A returns null.
        /// </summary>
        public String DownloadReadOnlyContent(Emc.Documentum.FS.DataModel.Core.ObjectIdentity objId, Hashtable objectMap)
        {
            /* avoid download of already resolved object -> avoids infinite loops when resolving vds' with circular references*/
            if (objectMap.ContainsKey(objId.Value.ToString()))
            {
                return null;
            }

            /* prepare to resolve the current object */
            objectMap[objId.Value.ToString()] = true;

            ContentProfile objContentProfile = new ContentProfile();
            objContentProfile.FormatFilter = FormatFilter.ANY;
            objContentProfile.PageFilter = PageFilter.PRIMARY;
            objContentProfile.PageModifierFilter = PageModifierFilter.PRIMARY;
            ContentTransferProfile objContentTransferProfile = new ContentTransferProfile();
            objContentTransferProfile.TransferMode = ContentTransferMode.UCF;
            PropertyProfile objPropertyProfile = new PropertyProfile();
            objPropertyProfile.FilterMode = PropertyFilterMode.NONE;
            // A default VdmRetrieveProfile is used here, unlike the explicit profile in
            // RemoveAllExisitngVDRelation.
            VdmRetrieveProfile objVdmRetrieveProfile = new VdmRetrieveProfile();

            OperationOptions objOperationOptions = new OperationOptions();
            objOperationOptions.ContentProfile = objContentProfile;
            objOperationOptions.PropertyProfile = objPropertyProfile;
            objOperationOptions.ContentTransferProfile = objContentTransferProfile;
            objOperationOptions.VdmRetrieveProfile = objVdmRetrieveProfile;

            try
            {
                DataObject objDataObj = null;
                // Child downloads run inside this object's DCTMUCFDirectory scope, so the scopes
                // nest during recursion.
                using (new DCTMUCFDirectory())
                {
                    objDataObj = VirtualDocumentService.Retrieve(objId, objOperationOptions);

                    /* resolve child vd references on first pass */
                    IList<Relationship> relationships = objDataObj.Relationships;
                    foreach (Relationship relationship in relationships)
                    {
                        ReferenceRelationship referenceRelationship = (ReferenceRelationship)relationship;
                        // The children's return values are discarded; only their downloaded files
                        // and their objectMap entries matter to the caller.
                        DownloadReadOnlyContent(new ObjectIdentity(new ObjectId(referenceRelationship.Target.GetValueAsString()), DCTMRepositoryContextInfo.RepositoryName), 
                                                objectMap);
                    }
                }
            
                UcfContent ucfContent = objDataObj != null ? (UcfContent)objDataObj.Contents[0] : null;
                String strLocalPath = ucfContent != null ? ucfContent.LocalFilePath : null;

                if (strLocalPath != null)
                {
                    File.SetAttributes(strLocalPath, FileAttributes.ReadOnly);
                }
                return strLocalPath;
            }
            catch (Exception ex)
            {
                throw ex.InnerException == null ? ex : ex.InnerException;
            }
        }
        

        /// <summary>
        /// Convenience entry point that starts the recursive download with an empty visited map.
        /// </summary>
        public String DownloadReadOnlyContent(string strObjId)
        {
            Hashtable objectMap = new Hashtable();
            return DownloadReadOnlyContent(new ObjectIdentity(new ObjectId(strObjId), DCTMRepositoryContextInfo.RepositoryName), 
                                           objectMap);
        }

        /// <summary>
        /// Hands the DRL string and this repository to DCTMDRL; decoding happens in that class.
        /// </summary>
        public IDCTMDRL DecodeDRL(String strDRL)
        {
            return new DCTMDRL(strDRL, this);
        }

        /// <summary>
        /// Translates one search expression into a PropertyExpression: the value type picks the
        /// ExpressionValue subclass and the search condition maps one-to-one onto a Condition. A
        /// null AttributeValue leaves the value null, which suits conditions such as IS_NULL.
        /// Unknown value kinds or conditions throw DCTMException.
        /// </summary>
        private PropertyExpression BuildPropertyExpression(IDCTMPropertySearchExpression objPropertySearchExpression)
        {                      
            Emc.Documentum.FS.DataModel.Core.Query.ExpressionValue attrValue = null;
            if (objPropertySearchExpression.AttributeValue != null)
            {
                if (objPropertySearchExpression.AttributeValue is IDCTMSimpleExpressionValue)
                {
                    IDCTMSimpleExpressionValue objSimpleExpressionValue = (IDCTMSimpleExpressionValue)objPropertySearchExpression.AttributeValue;
                    attrValue = new SimpleValue(objSimpleExpressionValue.Value);
                }
                else if (objPropertySearchExpression.AttributeValue is IDCTMSimpleExpressionValueList)
                {
                    ValueList valueList = new ValueList();
                    attrValue = valueList;
                    // Each string of a value list is added in enumeration order, for IN and NOT_IN
                    // style conditions.
                    foreach (String value in (IDCTMSimpleExpressionValueList)objPropertySearchExpression.AttributeValue)
                    {
                        valueList.AddValue(value);
                    }
                }
                else if (objPropertySearchExpression.AttributeValue is IDCTMDateExpressionValue)
                {
                    IDCTMDateExpressionValue objDateExpressionValue = (IDCTMDateExpressionValue)objPropertySearchExpression.AttributeValue;
                    attrValue = new SimpleValue(objDateExpressionValue.Date);
                }
                else if (objPropertySearchExpression.AttributeValue is IDCTMRelativeDateExpressionValue)
                {
                    IDCTMRelativeDateExpressionValue objRelativeDateExpressionValue = (IDCTMRelativeDateExpressionValue)objPropertySearchExpression.AttributeValue;

                    // Each relative date is a single unit forward or back; for example,
                    // WITH_IN_THE_PREVIOUS_WEEK becomes RelativeDateValue(-1, TimeUnit.WEEK).
                    switch (objRelativeDateExpressionValue.Date)
                    {
                        case DCTM_DATE.WITH_IN_THE_NEXT_DAY:
                            attrValue = new RelativeDateValue(1, TimeUnit.DAY);
                            break;
                        case DCTM_DATE.WITH_IN_THE_PREVIOUS_DAY:
                            attrValue = new RelativeDateValue(-1, TimeUnit.DAY);
                            break;
                        case DCTM_DATE.WITH_IN_THE_NEXT_WEEK:
                            attrValue = new RelativeDateValue(1, TimeUnit.WEEK);
                            break;
                        case DCTM_DATE.WITH_IN_THE_PREVIOUS_WEEK:
                            attrValue = new RelativeDateValue(-1, TimeUnit.WEEK);
                            break;
                        case DCTM_DATE.WITH_IN_THE_NEXT_MONTH:
                            attrValue = new RelativeDateValue(1, TimeUnit.MONTH);
                            break;
                        case DCTM_DATE.WITH_IN_THE_PREVIOUS_MONTH:
                            attrValue = new RelativeDateValue(-1, TimeUnit.MONTH);
                            break;
                        case DCTM_DATE.WITH_IN_THE_NEXT_YEAR:
                            attrValue = new RelativeDateValue(1, TimeUnit.YEAR);
                            break;
                        case DCTM_DATE.WITH_IN_THE_PREVIOUS_YEAR:
                            attrValue = new RelativeDateValue(-1, TimeUnit.YEAR);
                            break;
                        default:
                            throw new DCTMException(DCTM_ERROR.INVALID_PARAMETERS, DCTMErrorStrings.INVALID_OPERATION);
                    }
                }
                else if (objPropertySearchExpression.AttributeValue is IDCTMRangeExpressionValue)
                {
                    IDCTMRangeExpressionValue objRangeExpressionValue = (IDCTMRangeExpressionValue)objPropertySearchExpression.AttributeValue;
                    // The From and To values are passed unchanged to the library's RangeValue.
                    attrValue = new Emc.Documentum.FS.DataModel.Core.Query.RangeValue(objRangeExpressionValue.From, objRangeExpressionValue.To);
                }
                else
                {
                    throw new DCTMException(DCTM_ERROR.INVALID_PARAMETERS, DCTMErrorStrings.INVALID_ATTR_VALUE);
                }
            }

            // Initialized only to satisfy definite assignment; every path through the switch
            // either assigns it or throws.
            Condition condition = default(Condition);
            switch(objPropertySearchExpression.SearchCondition.SearchCondition)
            {
                case DCTM_SEARCH_CONDITION.BEGINS_WITH:
                    condition = Condition.BEGINSWITH;
                    break;
                case DCTM_SEARCH_CONDITION.BETWEEN:
                    condition = Condition.BETWEEN;
                    break;
                case DCTM_SEARCH_CONDITION.CONTAINS:
                    condition = Condition.CONTAINS;
                    break;
                case DCTM_SEARCH_CONDITION.DOES_NOT_CONTAIN:
                    condition = Condition.DOESNOTCONTAIN;
                    break;
                case DCTM_SEARCH_CONDITION.ENDS_WITH:
                    condition = Condition.ENDSWITH;
                    break;
                case DCTM_SEARCH_CONDITION.EQUAL:
                    condition = Condition.EQUALS;
                    break;
                case DCTM_SEARCH_CONDITION.GREATER_EQUAL:
                    condition = Condition.GREATEREQUAL;
                    break;
                case DCTM_SEARCH_CONDITION.GREATER_THAN:
                    condition = Condition.GREATERTHAN;
                    break;
                case DCTM_SEARCH_CONDITION.IN:
                    condition = Condition.IN;
                    break;
                case DCTM_SEARCH_CONDITION.IS_NOT_NULL:
                    condition = Condition.ISNOTNULL;
                    break;
                case DCTM_SEARCH_CONDITION.IS_NULL:
                    condition = Condition.ISNULL;
                    break;
                case DCTM_SEARCH_CONDITION.LESS_EQUAL:
                    condition = Condition.LESSEQUAL;
                    break;
                case DCTM_SEARCH_CONDITION.LESS_THAN:
                    condition = Condition.LESSTHAN;
                    break;
                case DCTM_SEARCH_CONDITION.NOT_EQUAL:
                    condition = Condition.NOTEQUALS;
                    break;
                case DCTM_SEARCH_CONDITION.NOT_IN:
                    condition = Condition.NOTIN;
                    break;
                default:
                    throw new DCTMException(DCTM_ERROR.INVALID_PARAMETERS, DCTMErrorStrings.INVALID_OPERATION);
            }

            return new PropertyExpression(objPropertySearchExpression.Attribute.Name, condition, attrValue);
        }

        /// <summary>
        /// Recursively converts an expression tree into nested ExpressionSets. The operator is AND
        /// unless OR is requested. A null expression list yields an empty set, and any unsupported
        /// node type throws DCTMException.
        /// </summary>
        private ExpressionSet BuildExpressionSet(IDCTMSearchExpressionSet dctmSearchExpressionSet)
        {
            ExpressionSet expSet = new ExpressionSet();
            expSet.Operator = ExpressionSetOperator.AND;
            if (dctmSearchExpressionSet.Operator == DCTM_SEARCH_EXPRESSION_SET_OPERATOR.OR)
            {
                expSet.Operator = ExpressionSetOperator.OR;
            }

            IDCTMSearchExpressions exps = dctmSearchExpressionSet.Expressions;
            if (exps != null)
            {
                foreach (IDCTMSearchExpression dctmSearchExpression in exps)
                {
                    // Nested sets are tested first, so a node implementing both set and property
                    // interfaces is treated as a set.
                    if (dctmSearchExpression is IDCTMSearchExpressionSet)
                    {
                        expSet.AddExpression(BuildExpressionSet((IDCTMSearchExpressionSet)dctmSearchExpression));
                    }
                    else if (dctmSearchExpression is IDCTMFullTextSearchExpression)
                    {
                        IDCTMFullTextSearchExpression dctmSearchFTExpression = (IDCTMFullTextSearchExpression)dctmSearchExpression;
                        expSet.AddExpression(new FullTextExpression(dctmSearchFTExpression.AttributeValue));
                    }
                    else if(dctmSearchExpression is IDCTMPropertySearchExpression)
                    {
                        IDCTMPropertySearchExpression dctmSearchPropertyExpression = (IDCTMPropertySearchExpression)dctmSearchExpression;
                        expSet.AddExpression(BuildPropertyExpression(dctmSearchPropertyExpression));
                    }
                    else
                    {
                        throw new DCTMException(DCTM_ERROR.INVALID_PARAMETERS, DCTMErrorStrings.INVALID_ATTR_CONDITION);
                    }
                }
            }

            return expSet;
        }

        /// <summary>
        /// Validates the parameters and the root expression, then hands the converted expression
        /// tree to DCTMSearchResult; the query runs inside that class, not here.
        /// </summary>
        public IDCTMSearchResult Search(IDCTMSearchParam dctmSearchParam)
        {
            if (dctmSearchParam == null || dctmSearchParam.RootExpression == null)
            {
                throw new DCTMException(DCTM_ERROR.INVALID_PARAMETERS, DCTMErrorStrings.ARG_NULL);
            }

            return new DCTMSearchResult(dctmSearchParam, BuildExpressionSet(dctmSearchParam.RootExpression), this);
        }
        
        /// <summary>
        /// A null container asks GetAllCheckedoutObjects for the whole repository.
        /// </summary>
        public IDCTMObjects GetAllCheckedoutObjects()
        {
            return GetAllCheckedoutObjects(null);
        }

        /// <summary>
        /// Lists every version sharing the given object's Version_Root_Id, via a query and in query
        /// order; a null object throws.
        /// </summary>
        public IDCTMObjects GetAllVersions(IDCTMObject dctmObj)
        {
            if (dctmObj == null)
            {
                throw new DCTMException(DCTM_ERROR.INVALID_PARAMETERS);
            }
            DataPackage dataPackage = ExecuteSimpleQuerry(DCTMQuerryStrings.GetAllVersionedObjectsOnRootObjectIdQuerry(dctmObj.Version_Root_Id));

            ArrayList allVersions = new ArrayList();
            foreach (DataObject dataObj in dataPackage.DataObjects)
            {
                allVersions.Add(BuildDCTMObject(dataObj));
            }
            return new DCTMObjects(allVersions);
        }

        /// <summary>
        /// Lists checked-out objects in one cabinet or folder, or in the whole repository when
        /// dctmObj is null. Any other object type throws with DCTM_INVALID_CONTAINER. Unlike
        /// GetCabinets, the results are not filtered by MatchesPreference.
        /// </summary>
        public IDCTMObjects GetAllCheckedoutObjects(IDCTMObject dctmObj)
        {
            if (dctmObj != null && dctmObj.ObjectType != DCTM_OBJECT_TYPE.CABINET && dctmObj.ObjectType != DCTM_OBJECT_TYPE.FOLDER)
            {
                throw new DCTMException(DCTM_ERROR.FAILURE, DCTMErrorStrings.DCTM_INVALID_CONTAINER);
            }

            DataPackage dataPackage = ExecuteSimpleQuerry(dctmObj != null ? 
                                                          DCTMQuerryStrings.GetAllCheckedoutObjectInContainerIdQuerry(dctmObj.Id) :
                                                          DCTMQuerryStrings.GetAllCheckedoutObjectInRepositoryQuerry());
            ArrayList checkedoutObjs = new ArrayList();
            foreach (DataObject dataObj in dataPackage.DataObjects)
            {
                checkedoutObjs.Add(BuildDCTMObject(dataObj));
            }

            return new DCTMObjects(checkedoutObjs);
        }

        /// <summary>
        /// Lazily creates a default preference object when none was supplied, so this getter never
        /// returns null.
        /// </summary>
        public IDCTMRepositoryPreference DCTMPreference
        {
            get
            {
                if (m_objDCTMRepositoryPreference == null)
                {
                    m_objDCTMRepositoryPreference = new DCTMRepositoryPreference();
                }
                return m_objDCTMRepositoryPreference;
            }
        }

        # endregion

        public DCTMRepContextInfo DCTMRepositoryContextInfo
        {
            get
            {
                return m_objDCTMRepContextInfo;
            }
        }

        /// <summary>
        /// Wraps each relation object found for the parent id in a DCTMVDRelation. BuildVDRelation
        /// relies on this query's result order.
        /// </summary>
        public DCTMVDRelations GetVDRealtions(String strRootId)
        {
            DataPackage dataPackage = ExecuteSimpleQuerry(DCTMQuerryStrings.GetVDRelationObjectsQuerryOnParentId(strRootId));

            DCTMVDRelations dctmVdRelations = new DCTMVDRelations();
            foreach (DataObject dataObj in dataPackage.DataObjects)
            {
                dctmVdRelations.Add(new DCTMVDRelation(dataObj));
            }
            return dctmVdRelations;
        }

        /// <summary>
        /// Same pattern as GetVDRealtions, for peer-link relation objects.
        /// </summary>
        public DCTMPeerRelations GetPeerRealtions(String strRootId)
        {
            DataPackage dataPackage = ExecuteSimpleQuerry(DCTMQuerryStrings.GetPeerRelationObjectsQuerryOnParentId(strRootId));

            DCTMPeerRelations dctmPeerRelations = new DCTMPeerRelations();
            foreach (DataObject dataObj in dataPackage.DataObjects)
            {
                dctmPeerRelations.Add(new DCTMPeerRelation(dataObj));
            }
            return dctmPeerRelations;
        }

        /// <summary>
        /// Returns the full objects a single object peer-links to, using two Gets. The first
        /// returns only the "child" relationships of the object; the second fetches
        /// COMPLETE_OBJECT_ATTRIBUTE_LIST for all targets.
        /// </summary>
        public IDCTMObjects GetPeerReferences(IDCTMObject dctmObj)
        {
            try
            {
                RelationshipProfile objRelationshipProfile = new RelationshipProfile();
                objRelationshipProfile.NameFilter = RelationshipNameFilter.SPECIFIED;
                objRelationshipProfile.RelationName = DCTMConstants.PEER_LINK_RELATION_TYPE_NAME;
                objRelationshipProfile.ResultDataMode = ResultDataMode.REFERENCE;
                objRelationshipProfile.TargetRoleFilter = TargetRoleFilter.SPECIFIED;
                objRelationshipProfile.TargetRole = "child";

                OperationOptions objOperationOptions = new OperationOptions();
                objOperationOptions.RelationshipProfile = objRelationshipProfile;
                PropertyProfile objPropertyProfile = new PropertyProfile(PropertyFilterMode.NONE);
                objOperationOptions.PropertyProfile = objPropertyProfile;

                ObjectIdentitySet objIdSet = new ObjectIdentitySet();
                objIdSet.AddIdentity(new ObjectIdentity(new ObjectId(dctmObj.Id), DCTMRepositoryContextInfo.RepositoryName));
                DataPackage dataPackage = ObjectService.Get(objIdSet, objOperationOptions);

                objIdSet = new ObjectIdentitySet();
                // Relationship targets are reused as identities as they arrive, so the second Get
                // addresses exactly the linked objects.
                foreach (ReferenceRelationship refRel in dataPackage.DataObjects[0].Relationships)
                {
                    objIdSet.AddIdentity(refRel.Target);
                }

                objPropertyProfile = new PropertyProfile(PropertyFilterMode.SPECIFIED_BY_INCLUDE);
                objPropertyProfile.IncludeProperties = new List<string>(DCTMConstants.COMPLETE_OBJECT_ATTRIBUTE_LIST);

                objOperationOptions = new OperationOptions();
                objOperationOptions.PropertyProfile = objPropertyProfile;
                dataPackage = ObjectService.Get(objIdSet, objOperationOptions);

                ArrayList listPeerObjs = new ArrayList();

                foreach (DataObject dataObj in dataPackage.DataObjects)
                {
                    listPeerObjs.Add(BuildDCTMObject(dataObj));
                }

                return new DCTMObjects(listPeerObjs);
            }
            catch (Exception ex)
            {
                throw ex.InnerException == null ? ex : ex.InnerException;
            }
        }

        /// <summary>
        /// Returns the names from DCTM_FRAME_TYPE_NAMES that appear in the cached type list, in
        /// that array's order and without duplicates.
        /// </summary>
        private List<string> GetRegisteredFrameTypeNames()
        {
            IDCTMTypes dctmTypes = GetTypes(true);
            List<string> registeredFrameTypes = new List<string>();

            foreach (String strType in DCTMConstants.DCTM_FRAME_TYPE_NAMES)
            {
                foreach (IDCTMType dctmType in dctmTypes)
                {
                    if (dctmType.Name == strType)
                    {
                        registeredFrameTypes.Add(strType);
                        break;
                    }
                }
            }
            return registeredFrameTypes;
        }

        public bool AreFrameSpecificTypesRegsitered()
        {
            try
            {
                // A pure count comparison; for example, if the array held four names and three
                // were registered, this returns false.
                return DCTMConstants.DCTM_FRAME_TYPE_NAMES.Length == GetRegisteredFrameTypeNames().Count;
            }
            catch (Exception ex)
            {
                throw ex.InnerException == null ? ex : ex.InnerException;
            }
        }

        /// <summary>
        /// Creates each missing Frame type as a subtype of DOCUMENT_TYPE_NAME through a query, then
        /// forces a refresh of the searchable types. That refresh also refetches the schema, so the
        /// new types become visible in both caches.
        /// </summary>
        public void RegisterFrameSpecifcTypes()
        {
            try
            {
                List<string> typesNotRegistered = new List<string>();
                List<string> registeredFrameTypes = GetRegisteredFrameTypeNames();
                foreach (String strType in DCTMConstants.DCTM_FRAME_TYPE_NAMES)
                {
                    bool bFound = false;
                    foreach (string registeredSubType in registeredFrameTypes)
                    {
                        if (strType == registeredSubType)
                        {
                            bFound = true;
                            break;
                        }
                    }
                    if (!bFound)
                    {
                        typesNotRegistered.Add(strType);
                    }
                }

                /* create the subtypes */
                foreach (string subtype in typesNotRegistered)
                {
                    // Subtypes are created one query at a time; a failure on one name stops the
                    // loop, leaving the earlier ones created.
                    ExecuteSimpleQuerry(DCTMQuerryStrings.CreateSubTypeQuerry(subtype, DCTMConstants.DOCUMENT_TYPE_NAME));
                }
                // The refresh runs only when something was created, avoiding a schema round trip
                // otherwise.
                if (typesNotRegistered.Count > 0)
                {
                    GetSearchableTypes(false);
                }
            }
            catch (Exception ex)
            {
                throw ex.InnerException == null ? ex : ex.InnerException;
            }
        }

        #region private func

        /// <summary>
        /// Cache backing GetTypes; null until the first schema fetch.
        /// </summary>
        private DCTMTypes Types
        {
            get
            {
               return m_objTypes;
            }
            set
            {
                m_objTypes = value;
            }
        }

        /// <summary>
        /// Cache backing GetSearchableTypes; null until a non-empty searchable list has been built.
        /// </summary>
        private DCTMTypes SearchableTypes
        {
            get
            {
                return m_objSearchableTypes;
            }
            set
            {
                m_objSearchableTypes = value;
            }
        }

        /// <summary>
        /// Resolves the login name to exactly one user row and copies that user's Name into the
        /// context info. Zero or several matches throw INVALID_USER.
        /// </summary>
        private void SetConnectedUser(DCTMRepContextInfo repositoryContext)
        {
            try
            {
                DataPackage dataPackage = ExecuteSimpleQuerry(DCTMQuerryStrings.GetUserInfoOnLoginName(repositoryContext.UserLoginName));
                if (dataPackage.DataObjects.Count != 1)
                {
                    throw new DCTMException(DCTM_ERROR.INVALID_PARAMETERS, DCTMErrorStrings.INVALID_USER);
                }

                m_objConnectedUser = new DCTMUser(dataPackage.DataObjects[0]);
                // Later ownership and check-out comparisons use this Name, not the login name.
                DCTMRepositoryContextInfo.UserName = m_objConnectedUser.Name;
            }
            catch (Exception ex)
            {
                throw ex.InnerException == null ? ex : ex.InnerException;
            }
        }

        public IDCTMUser ConnectedUser
        {
            get
            {
                return m_objConnectedUser;
            }
        }

        /// <summary>
        /// Changes the transfer mode on the ContentTransferProfile held by the shared
        /// ServiceContext. All later calls that do not set their own ContentTransferProfile are
        /// affected.
        /// </summary>
        private void SetContentTransferMode(ContentTransferMode kContentTransferMode)
        {
            ContentTransferProfile contentTransferProfile = (ContentTransferProfile)
                                                            DCTMRepositoryContextInfo.ServiceContext.GetProfile(typeof(ContentTransferProfile));
            contentTransferProfile.TransferMode = kContentTransferMode;
        }

        public void SetDefaultContentTransferMode()
        {
            SetContentTransferMode(ContentTransferMode.MTOM);
        }
        public void SetUCFContentTransferMode()
        {
            SetContentTransferMode(ContentTransferMode.UCF);
        }

        /* this excutes only simple DQL queries structured in a certain manner, 
         * if you need to execute a querry like select r_object_id from dm_document then please use the function below  
         * ExecuteDQLQuery with query string of "select r_object_id from dm_document"
         */

        public DataPackage ExecuteSimpleQuerry(String strQuerry)
        {
            // The first call asks for QUERY_MAX_RESULT rows. While more results exist and the last
            // page was full, it starts QUERY_MAX_RESULT rows further and raises MaxResultPerSource
            // by the same amount. For example, with a page size of 100, the second call starts at
            // 100 with a per-source limit of 200.
            DataPackage objDataPackage = new DataPackage();

            try
            {
                PassthroughQuery objPassthroughQuery = new PassthroughQuery();
                objPassthroughQuery.QueryString = strQuerry;
                objPassthroughQuery.AddRepository(DCTMRepositoryContextInfo.RepositoryName);

                QueryExecution objQueryExecution = new QueryExecution();
                objQueryExecution.StartingIndex = 0;
                objQueryExecution.MaxResultCount = DCTMConstants.MAX_SEARCH_RESULT_SET;
                objQueryExecution.MaxResultPerSource = DCTMConstants.QUERY_MAX_RESULT;

                QueryResult queryResult = SearchService.Execute(objPassthroughQuery, objQueryExecution, null);
                // The query's own result list becomes the returned package's list, and later pages
                // are appended to it.
                objDataPackage.DataObjects = queryResult.DataObjects;

                while(queryResult.QueryStatus.HasMoreResults && 
                      queryResult.DataObjects.Count >= DCTMConstants.QUERY_MAX_RESULT)
                {
                    // Reusing the QueryId continues the same server-side query instead of starting
                    // a new one.
                    objQueryExecution.QueryId = queryResult.QueryId;
                    objQueryExecution.StartingIndex += DCTMConstants.QUERY_MAX_RESULT;
                    objQueryExecution.MaxResultPerSource += DCTMConstants.QUERY_MAX_RESULT;
                    queryResult = SearchService.Execute(objPassthroughQuery, objQueryExecution, null);
                    objDataPackage.DataObjects.AddRange(queryResult.DataObjects);
                }
            }
            catch (Exception ex)
            {
                throw ex.InnerException == null ? ex : ex.InnerException;
            }

            return objDataPackage;
        }

        /// <summary>
        /// Runs an arbitrary DQL query with the same paging as ExecuteSimpleQuerry. It fails fast
        /// when the first repository reports FAILURE and keeps only the objects that pass
        /// MatchesPreference.
        /// </summary>
        public IDCTMObjects ExecuteDQLQuery(String queryStr)
        {
            DCTMObjects dctmObjs = null;

            DataPackage objDataPackage = new DataPackage();

            try
            {
                PassthroughQuery objPassthroughQuery = new PassthroughQuery();
                objPassthroughQuery.QueryString = queryStr;
                objPassthroughQuery.AddRepository(DCTMRepositoryContextInfo.RepositoryName);

                QueryExecution objQueryExecution = new QueryExecution();
                objQueryExecution.StartingIndex = 0;
                objQueryExecution.MaxResultCount = DCTMConstants.MAX_SEARCH_RESULT_SET;
                objQueryExecution.MaxResultPerSource = DCTMConstants.QUERY_MAX_RESULT;

                QueryResult queryResult = SearchService.Execute(objPassthroughQuery, objQueryExecution, null);

                // Only the first repository status is checked, which matches the single repository
                // added to the query.
                if ( queryResult.QueryStatus.RepositoryStatusInfos.Count > 0 &&
                     queryResult.QueryStatus.RepositoryStatusInfos[0].Status == Status.FAILURE)
                {
                    // The repository's own error message becomes a plain Exception, which the
                    // catch below rethrows as is.
                    throw new Exception(queryResult.QueryStatus.RepositoryStatusInfos[0].ErrorMessage);
                }

                objDataPackage.DataObjects = queryResult.DataObjects;

                while (queryResult.QueryStatus.HasMoreResults &&
                      queryResult.DataObjects.Count >= DCTMConstants.QUERY_MAX_RESULT)
                {
                    objQueryExecution.QueryId = queryResult.QueryId;
                    objQueryExecution.StartingIndex += DCTMConstants.QUERY_MAX_RESULT;
                    objQueryExecution.MaxResultPerSource += DCTMConstants.QUERY_MAX_RESULT;
                    queryResult = SearchService.Execute(objPassthroughQuery, objQueryExecution, null);
                    objDataPackage.DataObjects.AddRange(queryResult.DataObjects);
                }

                ArrayList arrObjs = new ArrayList();
                foreach (DataObject dataObj in objDataPackage.DataObjects)
                {
                    DCTMObject dctmObj = BuildDCTMObject(dataObj);
                    if (MatchesPreference(dctmObj))
                    {
                        arrObjs.Add(dctmObj);
                    }
                }
                dctmObjs = new DCTMObjects(arrObjs);
            }
            catch (Exception ex)
            {
                throw ex.InnerException == null ? ex : ex.InnerException;
            }

            return dctmObjs;
        }


        #endregion

        public ISchemaService SchemaService
        {
            get
            {
                return m_objSchemaService;
            }
        }

        public IObjectService ObjectService
        {
            get
            {
                return m_objObjectService;
            }
        }
        public ISearchService SearchService
        {
            get
            {
                return m_objSearchService;
            }
        }

        public IVersionControlService VersionControlService
        {
            get
            {
                return m_objVersionControlService;
            }
        }

        public IVirtualDocumentService VirtualDocumentService
        {
            get
            {
                return m_objVirtualDocumentService;
            }
        }

        /// <summary>
        /// Hidden objects pass only with ShowHiddenObjects. Private objects then pass if the
        /// connected user owns them or ShowPrivateCabinets is set. For example, a hidden private
        /// object owned by someone else, with ShowHiddenObjects true and ShowPrivateCabinets false,
        /// is rejected.
        /// </summary>
        public bool MatchesPreference(DCTMObject dctmObj)
        {
            bool bMatches = !dctmObj.IsHiddenObject ||
                            (dctmObj.IsHiddenObject && DCTMPreference.ShowHiddenObjects);
            if (bMatches)
            {
                bMatches = !dctmObj.IsPrivateObject ||
                            DCTMRepositoryContextInfo.UserName.Equals(dctmObj.OwnerName) ||
                            (dctmObj.IsPrivateObject && DCTMPreference.ShowPrivateCabinets);
            }

            return bMatches;
        }

        /// <summary>
        /// Normalizes the data object in place first, then picks the wrapper class from the object
        /// type: folder, cabinet, virtual document, or plain DCTMObject for anything else.
        /// </summary>
        public DCTMObject BuildDCTMObject(DataObject dataObj)
        {
            FixupDataObject(dataObj);

            DCTM_OBJECT_TYPE objType = DCTMObject.GetObjectType(dataObj);

            DCTMObject dctmObj = null;
            switch (objType)
            {
                case DCTM_OBJECT_TYPE.FOLDER:
                    {
                        dctmObj = new DCTMFolderObject(this, dataObj);
                        break;
                    }
                case DCTM_OBJECT_TYPE.CABINET:
                    {
                        dctmObj = new DCTMCabinetObject(this, dataObj);
                        break;
                    }
                case DCTM_OBJECT_TYPE.VIRTUAL_DOCUMENT:
                    {
                        dctmObj = new DCTMVDMObject(this, dataObj);
                        break;
                    }
                default:
                    {
                        dctmObj = new DCTMObject(this, dataObj);
                        break;
                    }
            }

            return dctmObj;
        }

        /// <summary>
        /// Compares a type name against the four Frame type-name constants with exact string
        /// equality; null returns false.
        /// </summary>
        public bool IsFrameDocType(String strType)
        {
            if( strType == DCTMConstants.DCTM_FM_TYPE_NAME ||
                strType == DCTMConstants.DCTM_MIF_TYPE_NAME ||
                strType == DCTMConstants.DCTM_BOOK_TYPE_NAME ||
                strType == DCTMConstants.DCTM_BOOK_MIF_TYPE_NAME
                )
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Object-based check that uses the object's ObjectFormat enum, not its type name, so it
        /// can differ from the string overload for the same object.
        /// </summary>
        public bool IsFrameDocType(IDCTMObject dctmObj)
        {
            switch (dctmObj.ObjectFormat)
            {
                case DCTM_OBJECT_FORMAT.FM:
                case DCTM_OBJECT_FORMAT.MIF:
                case DCTM_OBJECT_FORMAT.BOOK:
                case DCTM_OBJECT_FORMAT.BOOKMIF:
                    return true;

            }
            return false;
        }

        /// <summary>
        /// Rewrites a fetched DataObject in place before wrapping: it may reverse the version
        /// labels, converts ATTR_ID and ATTR_VERSION_ROOT_ID from string to ObjectId properties,
        /// and converts listed integer attributes to booleans.
        /// </summary>
        private void FixupDataObject(DataObject dataObj)
        {
            /* move the sub versions if any to the ending of the list of version labels
             * client code should only be concerned with the version labels, 
             * consider:
             * version table entries:
             * 2.0
             * 3.0
             * 4.0
             * 2.0.1.3
             * 2.0.1.2
             * 2.0.1.1
             * 2.0.2.1
             * latest---->2.0.2.1
             * current--->2.0.1.1
             * The sub versions appear before the actual version, this should be appended
             * to the end of the list as they belong to 2.0
             * 
             */
            StringArrayProperty propVersionLabel = dataObj.Properties.Get(DCTMConstants.ATTR_VERSION_LABEL) as StringArrayProperty;
            if (propVersionLabel != null)
            {
                // The first label alone decides. For example, ["2.0.", "1.0"] becomes ["1.0",
                // "2.0."], while a first label of "2.0" leaves the array unchanged.
                string[] versionLabels = propVersionLabel.GetValues();
                bool bSubVersionsFound = false;
                if (versionLabels.Length > 0)
                {
                    char[] chars = versionLabels[0].ToCharArray();
                    if (chars[chars.Length - 1] == '.')
                    {
                        /* version label date: e.g. "2.3.1.", "2.3." etc - invalid date, can happen if vd is versioned by r_object relations*/
                        bSubVersionsFound = true;
                    }
                    foreach (char c in chars)
                    {
                        // Any character other than a digit or '.' in the first label, such as a
                        // letter in a symbolic label, also triggers the reversal.
                        if (c < '0' || c > '9')
                        {
                            if (c != '.')
                            {
                                bSubVersionsFound = true;
                                break;
                            }
                        }
                    }

                    if (bSubVersionsFound)
                    {
                        // The reversal puts the first label last, the second next to last, and so
                        // on.
                        string[] strReverseSubVersionLabels = new string[versionLabels.Length];
                        int nIdx = versionLabels.Length - 1;
                        foreach (string strVersionLabel in versionLabels)
                        {
                            strReverseSubVersionLabels[nIdx--] = strVersionLabel;
                        }
                        propVersionLabel.SetValues(strReverseSubVersionLabels);
                    }
                }
            }

            /* convert the passed id to objectid type from stringtype for relation queries if any */
            StringProperty propIdUnTyped = dataObj.Properties.Get(DCTMConstants.ATTR_ID) as StringProperty;
            // Only a string-typed id property is replaced; an id already typed as ObjectIdProperty
            // fails the "as" cast and stays as it is.
            if (propIdUnTyped != null)
            {
                ObjectIdProperty propIdTyped = new ObjectIdProperty();
                propIdTyped.Name = propIdUnTyped.Name;
                propIdTyped.Value = new ObjectId(propIdUnTyped.Value);

                // The untyped property is removed before the typed one is set, so the set never
                // holds two properties with the same name.
                dataObj.Properties.Properties.Remove(propIdUnTyped);
                dataObj.Properties.Set(propIdTyped);
            }

            /* convert the passed id to objectid type from stringtype for relation queries if any */
            propIdUnTyped = dataObj.Properties.Get(DCTMConstants.ATTR_VERSION_ROOT_ID) as StringProperty;
            if (propIdUnTyped != null)
            {
                ObjectIdProperty propIdTyped = new ObjectIdProperty();
                propIdTyped.Name = propIdUnTyped.Name;
                propIdTyped.Value = new ObjectId(propIdUnTyped.Value);

                dataObj.Properties.Properties.Remove(propIdUnTyped);
                dataObj.Properties.Set(propIdTyped);
            }

            /* convert integer to boolean properties for the boolean attribute list */
            foreach(string strBoolAttr in DCTMConstants.BOOLEAN_ATTRIBUTE_LIST)
            {
                NumberProperty intProp = dataObj.Properties.Get(strBoolAttr) as NumberProperty;
                if (intProp != null)
                {
                    BooleanProperty boolProp = new BooleanProperty();
                    boolProp.Name = intProp.Name;
                    // Zero maps to false and any other integer to true; for example, 2 becomes
                    // true.
                    boolProp.Value = (int)intProp.Item == 0 ? false : true;

                    dataObj.Properties.Properties.Remove(intProp);
                    dataObj.Properties.Set(boolProp);
                }
            }
        }

        private DCTMUser m_objConnectedUser;
        private DCTMTypes m_objTypes;
        private DCTMTypes m_objSearchableTypes;

        /// <summary>
        /// Filled by GetObjectFormats(false), which Init calls; it maps a format name to its
        /// DCTMObjectFormat.
        /// </summary>
        private Hashtable m_htFormatNameToFormat;
        /// <summary>
        /// Exposes the live format table, not a copy; callers that change it change the cache.
        /// </summary>
        public Hashtable ObjectFormats
        {
            get
            {
                return m_htFormatNameToFormat;
            }
        }

        private DCTMRepContextInfo m_objDCTMRepContextInfo;

        /// <summary>
        /// May stay null until the DCTMPreference getter first runs and assigns a default.
        /// </summary>
        private IDCTMRepositoryPreference m_objDCTMRepositoryPreference;

        
        /*services */
        private ISchemaService m_objSchemaService;
        /// <summary>
        /// Proxies are created once in the constructor and never replaced.
        /// </summary>
        private IObjectService m_objObjectService;
        private ISearchService m_objSearchService;
        private IVersionControlService m_objVersionControlService;
        private IVirtualDocumentService m_objVirtualDocumentService;
    }
}
