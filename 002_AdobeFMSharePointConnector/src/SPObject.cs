/*
 * Represents one SharePoint site, list, folder or document, known by its type and id and tied to
 * an SPRepository that supplies credentials, host, local folders, preferences and web service
 * wrappers. Nearly every operation switches on the object type and calls the Lists, SiteData,
 * Webs, Versions or Copy services, or SPFprpc for file content, while mapping each server URL to a
 * mirror path under the repository's local folder. Files listed as dependencies are walked
 * recursively for download, upload, checkout, check-in, undo and delete, with a dictionary keyed
 * by server URL to stop cycles. Under DitaExchangeConnection, XML links are rewritten between
 * absolute and relative form on upload and download.
 */
using System;
using Adobe.FM.SharePoint.Connector.SiteDataService;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Web;
using System.Xml;
using System.Text;
using System.Web.Services.Protocols;
using Adobe.FM.SharePoint.Connector.Copy;

namespace Adobe.FM.SharePoint.Connector
{
    public class SPObject : ISPObject, ICloneable
    {
        #region private members
        /// <summary>
        /// Set only by the constructor, and nearly every public method branches on it. It also
        /// decides how GetObjServerSideUrl builds the server URL: SITE and LIST use Url exactly as
        /// stored, while folders and documents put Repository.ServerUrl and a slash in front of it.
        /// </summary>
        private SP_OBJECT_TYPE m_objType            = SP_OBJECT_TYPE.UNKNOWN_SP_OBJECT_TYPE;
        /// <summary>
        /// What this holds depends on the type. A site passes it as a web URL (GetSiteCheckOut,
        /// GetSiteSearchObjects, and GetSiteObjects sets it to the URL). A list passes it as the
        /// list identifier to GetList. Folder and document queries compare it with the
        /// Counter-typed ID field.
        /// </summary>
        private string        m_strId               = null;
        private string        m_strTitle            = null;
        private string        m_strUrl              = null;
        /// <summary>
        /// For folders and documents this holds the identifier of the containing list. The
        /// GetListItems, UpdateListItems and GetList calls made for the item all go to this list.
        /// </summary>
        private string        m_strParentId         = null;
        /// <summary>
        /// Local view of the checkout state, filled by RefreshDocOrDir or by the check-in and
        /// checkout methods here. Checkin, Checkout and CancelCheckOut trust this flag and do not
        /// ask the server first.
        /// </summary>
        private bool          m_bIsCheckedOut       = false;
        private string        m_strCheckoutUser     = null;
        /// <summary>
        /// Set to true by Checkout once the dependents have been checked out along with the file.
        /// Nothing in this class sets it back to false.
        /// </summary>
        private bool          m_bChekoutDependents  = false;
        /// <summary>
        /// Supplies the credentials, host, local folders, preferences and web service wrappers that
        /// every server call uses. The constructor rejects null, so members can use it without a
        /// check.
        /// </summary>
        private SPRepository  m_objSPRepository     = null;
        /// <summary>
        /// Loaded on demand by the Version getter through GetLastVersion; null means it has not
        /// been loaded. Modified, Editor and CheckinComment look at this null state to choose
        /// between their cached strings and the loaded version.
        /// </summary>
        private SPVersion     m_objSPVersion        = null;
        /// <summary>
        /// Set by GetLastVersion when the server marks an entry as current, and set per clone in
        /// ShowVersions. Checkout, Download and OpenViewOnly ask for a specific version label only
        /// when this is false.
        /// </summary>
        private bool          m_bIsLatestVersion    = false;
        private bool          m_bCheckOutByMe       = false;
        /// <summary>
        /// List template type. It is passed to the SPUtility helpers that choose the view fields,
        /// the column dictionaries and the search column names for the list.
        /// </summary>
        private string        m_strListType         = null;
        /// <summary>
        /// Cached values that callers set. Modified, Editor and CheckinComment return them only
        /// while no version has been loaded, which avoids a Versions service call.
        /// </summary>
        private string        m_modified            = null;
        private string        m_editor              = null;
        private string        m_checkinComment      = null;

        /// <summary>
        /// Field values keyed by list column name. Under DitaExchangeConnection, RefreshDocOrDir
        /// fills one entry for each default list attribute, and the custom-attribute paths report
        /// only names that appear here.
        /// </summary>
        private Dictionary<string, string> m_customAttributes = null;

        /// <summary>
        /// Reset at the start of each TransformFileForDitaExchangePath pass and set by
        /// RecurseXmlDocument when a link value changes. The XML file is written back only when
        /// this is true.
        /// </summary>
        private bool            m_bFileModifiedInTranslation;
        private string m_createdOn = null;
        private string m_createdBy = null;
        /// <summary>
        /// Link targets that RecurseXmlDocument collects from transformed XML files, with any
        /// fragment part removed. DownloadFromRepository clears it before each transform, and it is
        /// passed to every SPDepFileUtil created in this class.
        /// </summary>
        private HashSet<string>    m_DownloadDependents = null;
        /// <summary>
        /// Only stored and returned through CustomAttributeList; nothing else here reads it.
        /// </summary>
        private List<string>       m_customAttributeList = null;
        #endregion

        ///<Summary>
        /// Initialize
        ///</Summary>
        public SPObject(SPRepository objSPRepository, SP_OBJECT_TYPE objType, string objId)
        {
            // Only the repository and the identifier are checked; the type is taken as given.
            // Title, Url, ParentId and ListType stay null until the caller sets them, and the path
            // methods build on Url, so a new object must be filled in before any server or disk
            // call.
            if (objSPRepository == null || objId == null)
            {
                throw new SPException(SPS_ERROR.INVALID_PARAMETERS, "", "");
            }
            m_objType = objType;
            m_strId = objId;
            m_objSPRepository = objSPRepository;
            // Both collections start empty rather than null, so CustomAttributes lookups and
            // RecurseXmlDocument additions work on a new object without a check.
            m_customAttributes = new Dictionary<string, string>();
            m_DownloadDependents = new HashSet<string>();
        }
        ///<Summary>
        /// Clone interface.
        ///</Summary>
        #region ICloneable Members
        object ICloneable.Clone()
        {
            // MemberwiseClone makes a shallow copy. The clone holds the same repository,
            // CustomAttributes dictionary, m_DownloadDependents set and SPVersion object as the
            // original, so a change made to one of those through the clone is seen by both.
            return this.MemberwiseClone();
        }
        public SPObject Clone()
        {
            // Typed form of the same shallow copy. ShowVersions gives each clone a new SPVersion,
            // so the version fields it sets stay separate for each clone.
            return (SPObject)this.MemberwiseClone();
        }
        #endregion

        /// <summary>
        /// Get the co-responding attributes of an object from FrameMaker
        /// </summary>
        /// <returns></returns>
        public ISPListAttributes GetAttributesFromView()
        {
            // With DitaExchangeConnection, anything other than a site gets the default attributes
            // of its list: a list asks with its own Id, and a folder or document asks with
            // ParentId, the containing list. In every other case the fixed set from GetAttributes
            // is returned.
            if (Repository.SPPreference.DitaExchangeConnection && (m_objType != SP_OBJECT_TYPE.SITE))
            {
                return Repository.GetListDefaultAttributes((m_objType == SP_OBJECT_TYPE.LIST) ? this.Id : this.ParentId);
            }
            return GetAttributes();
        }

        ///<Summary>
        /// Get the co-responding attributes of an object from FrameMaker
        ///</Summary>
        public ISPListAttributes GetAttributes()
        {
            // Builds one SPListAttribute for each entry of SPUtility.GetAttributeDictionary, in
            // that dictionary's enumeration order, and takes the field type from the entry value.
            ArrayList      spAttrs   = new ArrayList();
            SPListAttribute spAttr = null;
            foreach(KeyValuePair<SP_OBJECT_ATTRIBUTE, SP_LIST_FIELD_TYPE> kv in SPUtility.GetAttributeDictionary())
            {
                spAttr = new SPListAttribute();
                spAttr.Title = kv.Key;
                // Enum values above PERMISSION take a list column name from the name dictionary
                // for the current connection kind. TryGetValue leaves str null when the attribute
                // has no entry, so Name can be null. Values up to PERMISSION get an empty name.
                if (kv.Key > SP_OBJECT_ATTRIBUTE.PERMISSION)
                {                    
                    string str = null;
                    if (Repository.SPPreference.DitaExchangeConnection)
                    {
                        SPConstants.DitaExchangeDocLibAttrNameDic.TryGetValue(kv.Key, out str);
                    }
                    else
                    {
                        SPConstants.DocLibAttrNameDic.TryGetValue(kv.Key, out str);
                    }
                    spAttr.Name = str;                    
                }
                else
                {
                    spAttr.Name = String.Empty;
                }
                spAttr.Type = kv.Value;
                spAttrs.Add(spAttr);
            }
            return new SPListAttributes(spAttrs);
        }

        ///<Summary>
        /// Get the Name attribute of current object.
        ///</Summary>
        public ISPListAttribute GetNameAttribute()
        {
            string name    = String.Empty;
            // Returns a new attribute on each call. BuildExpressionSet uses it to turn a full-text
            // search into a CONTAINS condition on the NAME attribute.
            SPListAttribute spAttr = new SPListAttribute();
            spAttr.Name   = String.Empty;
            spAttr.Title  = SP_OBJECT_ATTRIBUTE.NAME;
            spAttr.Type   = SP_LIST_FIELD_TYPE.FILE;
            return spAttr;
        }

        ///<Summary>
        /// Get all the search conditions that could be used to search list items.
        ///</Summary>
        public ISPSearchConditions GetListSearchConditions()
        {
            // Delegates to SPUtility; the result does not depend on this object's state.
            return SPUtility.BuildListSearchConditions();
        }

        ///<Summary>
        /// Get the current object's ID.
        ///</Summary>
        public String Id
        {
            get { return m_strId; }
        }

        ///<Summary>
        /// Get or set the current object's Title.
        ///</Summary>
        public String Title
        {
            get { return m_strTitle; }
            set { m_strTitle = value; }
        }

        ///<Summary>
        /// Get the current object's type.
        ///</Summary>
        public SP_OBJECT_TYPE ObjectType
        {
            get { return m_objType; }
        }

        ///<Summary>
        /// Get the current object's format.
        ///</Summary>
        public SP_OBJECT_FORMAT ObjectFormat
        {
            // Constant: every object reports OTHERS, whatever its type or file name.
            get { return SP_OBJECT_FORMAT.OTHERS; }
        }

        ///<Summary>
        /// Get or set whether current object is checked out.
        ///</Summary>
        public bool IsCheckedOut
        {
            get { return m_bIsCheckedOut; }
            set { m_bIsCheckedOut = value; }
        }

        ///<Summary>
        /// Get the name of machine that current object is checked out to.
        ///</Summary>
        public String CheckedOutMachineName
        {
            // Always null, because no machine name is tracked for a checkout.
            get { return null; }
        }    
                
        ///<Summary>
        /// Whether current object is latest version
        ///</Summary>
        public bool IsLatestVersion
        {
            get
            {
                return m_bIsLatestVersion;
            }
            set
            {
                m_bIsLatestVersion = value;
            }
        }

        ///<Summary>
        /// Whether current object is current version
        ///</Summary>
        public bool IsCurrentVersion
        {
            get
            {
                // Always false, whatever version is loaded.
                return false;
            }
        }


        ///<Summary>
        /// Get or set the url of current object.
        ///</Summary>
        public String Url
        {
            get { return m_strUrl; }
            set { m_strUrl = value; }
        }

        ///<Summary>
        /// Get or set parent id of current object.
        ///</Summary>
        public String ParentId
        {
            get { return m_strParentId; }
            set { m_strParentId = value; }
        }

        ///<Summary>
        /// Get the repository of current object.
        ///</Summary>
        public SPRepository Repository
        {
            get { return m_objSPRepository; }
        }
        /// <summary>
        /// Get the version object for current item.
        /// Might throw an soapException since we might need to call web service in this property.
        /// </summary>
        public SPVersion Version
        {
            get
            {
                // The first read calls GetLastVersion, which can query the Versions service and
                // rethrows its exceptions. For lists, sites and folders, and for documents with no
                // entry marked current, m_objSPVersion stays null, so every later read tries again
                // and returns null.
                if(m_objSPVersion == null)
                {
                    this.GetLastVersion();
                }
                return m_objSPVersion;
            }
            set
            {
                m_objSPVersion = value;
            }
        }
        ///<Summary>
        /// Get whether current object's dependents are checked out or not.
        ///</Summary>
        public bool CheckOutDependents 
        { 
            get { return m_bChekoutDependents; } 
            set
            {
                m_bChekoutDependents = value;
            }
        }
        
        ///<Summary>
        /// Get who's checked out current item.
        ///</Summary>
        public string Checked_Out_By 
        { 
            // Checked_Out_By and CheckOutBy read and write the same field.
            get { return m_strCheckoutUser; } 
            set
            {
                m_strCheckoutUser = value;
            }
        }

        /// <summary>
        /// True when the checkout belongs to the logged-in user. RefreshDocOrDir sets it through
        /// Repository.UserIsLoggedIn; Checkout copies it from the server object or sets it after
        /// its own checkout.
        /// </summary>
        public bool CheckOutByMe
        {
            get 
            { 
                return m_bCheckOutByMe; 
            }
            set
            {
                m_bCheckOutByMe = value;
            }
        }

        ///<Summary>
        /// The local absolute path of the current object
        ///</Summary>
        public string LocalPath
        {
            // Worked out on every read from the current Url and the repository settings; see
            // GetObjLocalPath for the mapping.
            get { return GetObjLocalPath(); }
        }

        public string ServerPath
        {
            // Full server URL, the same value GetObjServerSideUrl builds.
            get { return GetObjServerSideUrl();}
        }

        public string LocalViewOnlyPath
        {
            get { return GetObjLocalViewOnlyPath(); }
        }

        ///<Summary>
        /// The local absolute path of the dependent list file
        ///</Summary>
        private string GetDepListFileName
        {
            // The object's local path followed by SPConstants.DepFileExtn, which is where the
            // local dependency list sits beside the file.
            get { return GetObjLocalPath() + SPConstants.DepFileExtn; }
        }

        public string CheckOutBy
        {
            get { return m_strCheckoutUser; }
            set { m_strCheckoutUser = value; }
        }
        public string ListType
        {
            get
            {
                return m_strListType;
            }
            set
            {
                m_strListType = value;
            }
        }

        public List<string> CustomAttributeList
        {
            get
            {
                return m_customAttributeList;
            }
            set
            {
                m_customAttributeList = value;
            }
        }

        public Dictionary<string, string> CustomAttributes
        {
            get
            {
                return m_customAttributes;
            }
            set
            {
                m_customAttributes = value;
            }
        }

        public string Modified
        {
            get
            {
                // While no version is loaded and a cached value exists, the cache is returned
                // without a server call. Otherwise this reads Version, which can query the server.
                // For objects whose Version stays null, such as folders, the caller must set the
                // cached value first.
                if (m_objSPVersion == null && m_modified != null)
                {
                    return m_modified;
                }
                return this.Version.Modified;
            }
            set
            {
                m_modified = value;
            }
        }

        public string Editor
        {
            get
            {
                // Same rule as Modified, with the loaded version's ModifiedBy as the fallback.
                if (m_objSPVersion == null && m_editor != null)
                {
                    return m_editor;
                }
                return this.Version.ModifiedBy;
            }
            set
            {
                m_editor = value;
            }
        }

        public string CheckinComment
        {
            get
            {
                // Differs from Modified and Editor. The cached comment is returned only under
                // DitaExchangeConnection, and then even when it is null. In every other case the
                // comment comes from Version.
                if (Repository.SPPreference.DitaExchangeConnection && m_objSPVersion == null)
                {
                    return m_checkinComment;
                }
                return this.Version.Comment;
            }
            set
            {
                m_checkinComment = value;

            }
        }
        public string CreatedOn
        {
            get
            {
                return m_createdOn;
            }
            set
            {
                m_createdOn = value;
            }
        }

        public string CreatedBy
        {
            get
            {
                return m_createdBy;
            }
            set
            {
                m_createdBy = value;
            }
        }

        /// <summary>
        /// Get all the supported attribute value pairs for a list by http query exactly ask for the things list support. 
        /// </summary>
        /// <returns>List of all the attribute value pairs supported</returns>
        private ISPAttributeValuePairs GetListAttributeValuePairs()
        {
            // Reads the list's metadata with one SiteData GetList call and turns each name in
            // SPConstants.listPropertiesName into a read-only string pair, in that order. Names
            // the switch does not handle get an empty string. Any exception is logged and makes
            // the whole result null.
            ArrayList spAttrValPairs  = new ArrayList();
            // For a list, GetObjServerSideUrl returns Url unchanged, so the web that owns the list
            // is found from the list's own URL.
            SPWebUrl spWebUrl   = Repository.GetWebUrlForUrl(GetObjServerSideUrl());
            try
            {
                _sListMetadata          listData    = new _sListMetadata();
                _sProperty[]            customPros  = null;
                Repository._siteDataRepository.GetList(spWebUrl.SiteUrl,
                                                            new NetworkCredential(Repository.UserName, 
                                                                                  Repository.Password, 
                                                                                  Repository.Domain), 
                                                            this.Id, out listData, out customPros);
                int i = 0;
                int count = SPConstants.listPropertiesName.Count;
                for(i = 0; i < count; i++)
                {
                    SPAttribute spAttr = new SPAttribute();
                    spAttr.Type = SP_OBJECT_ATTRIBUTE_TYPE.STRING;
                    string str  = String.Empty;
                    // ToString is called on each metadata field. If one of them is null, the
                    // exception goes to the catch below and no pairs are returned at all.
                    switch(SPConstants.listPropertiesName[i])
                    {
                        case SP_OBJECT_ATTRIBUTE.AUTHOR:
                            str = listData.Author.ToString();
                            break;
                        case SP_OBJECT_ATTRIBUTE.NAME:
                            str = listData.Title.ToString();
                            break;                            
                        case SP_OBJECT_ATTRIBUTE.LAST_MODIFIED:
                            str = listData.LastModified.ToString();
                            break;
                        case SP_OBJECT_ATTRIBUTE.DESCRIPTION:
                            str = listData.Description.ToString();
                            break;
                        case SP_OBJECT_ATTRIBUTE.BASETEMPLATE:
                            str = listData.BaseTemplate.ToString();
                            break;
                        case SP_OBJECT_ATTRIBUTE.URL:
                            str = listData.DefaultViewUrl.ToString();
                            break;
                        default:
                            break;
                    }
                    spAttr.IsReadOnly = true;
                    spAttr.Name       = SPConstants.listPropertiesName[i];
                    SPAttributeValuePair spAttrValPair = new SPAttributeValuePair(spAttr, str);
                    spAttrValPairs.Add(spAttrValPair);
                }
                return new SPAttributeValuePairs(spAttrValPairs);
            }
            catch (SoapException ex)
            {
                SPUtility.AddSoapExceptionToLogFile(Repository, ex);
                return null;
            }
            catch (Exception ex)
            {
                SPUtility.AddExceptionToLogFile(Repository, ex);
                return null;
            }
        }

        /// <summary>
        /// Create a Current attribute value pair for a attribute based on list attribute
        /// </summary>
        /// <param name="listAttribute"> SPListAttribute </param>
        /// <param name="folderHasCheckoutFiles"> bool </param>
        /// <returns> return a current AttributeValuePair object</returns>
        private SPAttributeValuePair CreateCurrentAttributeValuePairForAttribute(SPListAttribute listAttribute, bool folderHasCheckoutFiles)
        {            
            // Builds a read-only CUSTOM_ATTR pair. Label and DisplayName come from the list
            // attribute and the value comes from CustomAttributes. The indexer throws
            // KeyNotFoundException for a missing name, so both callers confirm the name is present
            // before calling.
            SPAttribute spAttr = new SPAttribute();
            spAttr.Type = SP_OBJECT_ATTRIBUTE_TYPE.STRING;
            spAttr.Name = SP_OBJECT_ATTRIBUTE.CUSTOM_ATTR;
            spAttr.Label = listAttribute.Name;
            spAttr.DisplayName = listAttribute.DisplayName;
            string value = CustomAttributes[listAttribute.Name];
            spAttr.IsReadOnly = true;

            // The field type adds detail. NOTE marks the attribute multiline and adjusts its line
            // breaks, CHOICE copies the list's choices, and MODSTAT replaces the stored value with
            // the matching choice text. Other types keep the stored value as it is.
            switch (listAttribute.Type)
            {
                case SP_LIST_FIELD_TYPE.NOTE:
                    spAttr.IsMultiLine = true;
                    value = SPUtility.AdjustNewLineInStr(value);
                    break;
                case SP_LIST_FIELD_TYPE.CHOICE:
                    spAttr.IsMultiChoice = true;
                    spAttr.AddAttributeChoices(listAttribute.AttributeChoices);
                    break;
                case SP_LIST_FIELD_TYPE.MODSTAT:
                    ISPAttributeChoices choices = listAttribute.AttributeChoices;
                    foreach (SPAttributeChoice choice in choices)
                    {
                        // The first choice whose text starts with the stored value wins, and
                        // SPUtility.StripIndex removes the index part from that choice. With no
                        // match the stored value is kept.
                        if (choice.Value.StartsWith(value))
                        {
                            value = SPUtility.StripIndex(choice.Value);
                            break;
                        }
                    }
                    break;
            }
            return new SPAttributeValuePair(spAttr, value);
        }

        /// <summary>
        /// Get all the supported attribute value pairs for a list by http query exactly ask for the things list support. 
        /// </summary>
        /// <returns>List of all the attribute value pairs supported</returns>
        private ISPAttributeValuePairs GetFileNFolderAttributeValuePairsForDX()
        {
            // Reports only attributes that are default attributes of the containing list and are
            // also present in CustomAttributes, in list-attribute order. No item query is made, so
            // the values are those stored by the last RefreshDocOrDir.
            ArrayList spAttrValPairs = new ArrayList();
            ISPListAttributes listAttributes = Repository.GetListDefaultAttributes(this.ParentId);
            bool folderHasCheckoutFiles = false;
            foreach (SPListAttribute listAttribute in listAttributes)
            {
                if (this.CustomAttributes.ContainsKey(listAttribute.Name))
                {
                    SPAttributeValuePair pair = CreateCurrentAttributeValuePairForAttribute(listAttribute, folderHasCheckoutFiles);
                    spAttrValPairs.Add(pair);
                }
            }            
            return new SPAttributeValuePairs(spAttrValPairs);
        }

        /// <summary>
        /// Get all the supported attribute value pairs for a list by http query exactly ask for the things list support. 
        /// </summary>
        /// <returns>List of all the attribute value pairs supported</returns>
        private ISPAttributeValuePairs GetFileAndFolderAttributeValuePairs()
        {
            // Folder and document attributes need several service calls: the item row, the list
            // metadata, a checkout scan for folders, and the list schema for choice fields. Any
            // exception is logged and the method returns null; when no row matches, an empty
            // collection is returned instead.
            ArrayList spAttrValPairs  = new ArrayList();
            if (Repository.SPPreference.DitaExchangeConnection)
            {
                // The DitaExchangeConnection path returns values cached in CustomAttributes and
                // does not query the item.
                return GetFileNFolderAttributeValuePairsForDX();
            }
            string viewFields = SPUtility.GetViewFieldsForList(m_strListType, Repository.SPPreference.DitaExchangeConnection);
            // Selects the single item whose ID counter equals Id. RecursiveAll scope lets the
            // query reach items and folders inside subfolders of the list, not only the top level.
            string strCaml = "<Query><Where><Eq><FieldRef Name=\"ID\" /><Value Type=\"Counter\">" + this.Id+" </Value></Eq></Where></Query>";
            string caml    = "<ViewFields>" + viewFields + "</ViewFields>";
            string strQueryOptions = "<QueryOptions><ViewAttributes Scope='RecursiveAll'/></QueryOptions>";
            try
            {
                // Queried in the containing list. Only the first z:row of the returned rowset is
                // used.
                XmlNode fileListAttrNode = Repository._listsRepository.GetListItems(Repository.GetWebUrlForUrl(GetObjServerSideUrl()).SiteUrl,
                                            new NetworkCredential(Repository.UserName, Repository.Password, Repository.Domain),
                                            this.ParentId, null, strCaml, caml, null, strQueryOptions, null);
                XmlDocument xmlAttrDoc = new XmlDocument();
                xmlAttrDoc.LoadXml(fileListAttrNode.InnerXml);

                Dictionary<SP_OBJECT_ATTRIBUTE, string> fileListAttrDict =null;
                XmlNamespaceManager nsGetAttrs = new XmlNamespaceManager(xmlAttrDoc.NameTable);
                nsGetAttrs.AddNamespace("rs", "urn:schemas-microsoft-com:rowset");
                nsGetAttrs.AddNamespace("z", "#RowsetSchema");
                XmlNode fileNode = xmlAttrDoc.SelectSingleNode("/rs:data/z:row", nsGetAttrs);
                // When no row matches, nothing is added and an empty collection comes back, not
                // null.
                if (fileNode != null )
                {
                    SPWebUrl    webUrl  = Repository.GetWebUrlForUrl(this.ServerPath);
                    // The list is found again from the item's URL and its metadata is read. props
                    // lists the list's columns and is used below when a custom column is missing
                    // from the row.
                    string      listId  = SPUtility.GetListIdFromDocUrl(Repository, this.ServerPath, webUrl);
                    _sListMetadata          listData    = new _sListMetadata();
                    _sProperty[]            props       = null;
                    Repository._siteDataRepository.GetList(webUrl.SiteUrl,
                                                                    new NetworkCredential(Repository.UserName,
                                                                                            Repository.Password,
                                                                                            Repository.Domain),
                                                                    listId, out listData, out props);
                    // fileListAttrDict maps each attribute enum value to the column name for this
                    // list type. The loop below walks it in its enumeration order.
                    SPUtility.GetLibAllAttrDictionaryForListType(this.ListType, Repository.SPPreference.DitaExchangeConnection, out fileListAttrDict);
                    bool folderHasCheckoutFiles = false;
                    // A folder counts as holding checked-out files when GetListCheckOut finds any
                    // checked-out item under its Url; its Title and Name then stay read-only.
                    // Exceptions from that scan are rethrown into the catch blocks below.
                    if (this.ObjectType == SP_OBJECT_TYPE.FOLDER)
                    {
                        ArrayList checkoutObjs = this.GetListCheckOut(this.ParentId, this.ListType, this.Url);
                        if (checkoutObjs != null && checkoutObjs.Count > 0)
                        {
                            folderHasCheckoutFiles = true;
                        }
                    }

                    // The list schema is loaded to find the Choice fields, whose CHOICE elements
                    // become the values offered for CHOICE attributes.
                    XmlNode xmlNode = Repository._listsRepository.GetList(Repository.GetWebUrlForUrl(GetObjServerSideUrl()).SiteUrl, 
                                                                                                new NetworkCredential(Repository.UserName, 
                                                                                                                        Repository.Password, 
                                                                                                                        Repository.Domain), 
                                                                                                this.ParentId);
                    XmlDocument xmlDoc = new XmlDocument();
                    xmlDoc.LoadXml(xmlNode.OuterXml);
                    XmlNamespaceManager mgr = new XmlNamespaceManager(xmlDoc.NameTable);
                    mgr.AddNamespace("sp", "http://schemas.microsoft.com/sharepoint/soap/");
                    XmlNodeList choiceNodes = xmlDoc.SelectNodes("/sp:List/sp:Fields/sp:Field[@Type='Choice']", mgr);

                    Dictionary<string, SP_OBJECT_ATTRIBUTE_TYPE> _CustAttributeDict = SPConstants.CustAttributeDict;
                    foreach (KeyValuePair<SP_OBJECT_ATTRIBUTE, string> keyValuePair in fileListAttrDict)
                    {                        
                        // These four attributes are never reported: the dependency data, the ID,
                        // the link file name and the object type column.
                        if (keyValuePair.Key != SP_OBJECT_ATTRIBUTE.FMDEPENDENCY && keyValuePair.Key != SP_OBJECT_ATTRIBUTE.ID && 
                            keyValuePair.Key != SP_OBJECT_ATTRIBUTE.LINKFILENAME && keyValuePair.Key != SP_OBJECT_ATTRIBUTE.OBJTYPE)   
                        {
                            SPAttribute     spAttr      = new SPAttribute();
                            // NOTE-typed attributes are flagged multiline, which also causes the
                            // line-break adjustment of the value further down.
                            if (SPUtility.GetAttributeDictionary().ContainsKey(keyValuePair.Key) && SPUtility.GetAttributeDictionary()[keyValuePair.Key] == SP_LIST_FIELD_TYPE.NOTE)
                            {
                                spAttr.IsMultiLine = true;
                            }
                            // For a CHOICE attribute, the schema field whose StaticName equals the
                            // column name supplies the choices, and empty choice texts are
                            // dropped. A matching field with no CHOICE elements leaves the
                            // attribute single-valued. Only the first matching field is used.
                            if (choiceNodes.Count > 0 && SPUtility.GetAttributeDictionary().ContainsKey(keyValuePair.Key) && SPUtility.GetAttributeDictionary()[keyValuePair.Key] == SP_LIST_FIELD_TYPE.CHOICE)
                            {
                                foreach (XmlNode node in choiceNodes)
                                {
                                    if (String.Equals(node.Attributes["StaticName"].Value, keyValuePair.Value))
                                    {
                                        XmlDocument tempXmlDoc = new XmlDocument();
                                        tempXmlDoc.LoadXml(node.OuterXml);
                                        XmlNamespaceManager nsChoice = new XmlNamespaceManager(tempXmlDoc.NameTable);
                                        nsChoice.AddNamespace("sp", "http://schemas.microsoft.com/sharepoint/soap/");
                                        XmlNodeList choiceChoices = tempXmlDoc.SelectNodes("/sp:Field/sp:CHOICES/sp:CHOICE", nsChoice);
                                        if (choiceChoices.Count > 0)
                                        {
                                            ArrayList choiceArr = new ArrayList();
                                            foreach (XmlNode subNode in choiceChoices)
                                            {
                                                if (!String.IsNullOrEmpty(subNode.FirstChild.Value.ToString()))
                                                {
                                                    SPAttributeChoice choice = new SPAttributeChoice(subNode.FirstChild.Value.ToString());
                                                    choiceArr.Add(choice);
                                                }                                      
                                            }
                                            ISPAttributeChoices choices = new SPAttributeChoices(choiceArr);
                                            spAttr.AddAttributeChoices(choices);
                                            spAttr.IsMultiChoice = true;
                                        }
                                        break;
                                    }
                                }
                            }                        
                            // Columns listed in CustAttributeDict take the type mapped there and
                            // are editable only while the item is checked out. All other columns
                            // are read-only strings.
                            if ((_CustAttributeDict).ContainsKey(keyValuePair.Value))
                            {
                                spAttr.Type = SP_OBJECT_ATTRIBUTE_TYPE.STRING;
                                foreach (KeyValuePair<string, SP_OBJECT_ATTRIBUTE_TYPE> custAttr in _CustAttributeDict)
                                {
                                    if (keyValuePair.Value == custAttr.Key)
                                    {
                                        spAttr.Type = custAttr.Value;
                                        break;
                                    }
                                }
                                spAttr.IsReadOnly = (this.IsCheckedOut) ? false : true;
                            }
                            else
                            {
                                spAttr.IsReadOnly = true;
                                spAttr.Type = SP_OBJECT_ATTRIBUTE_TYPE.STRING;
                            }

                            string value = String.Empty;
                            // The rowset stores each column as an attribute named ows_ followed by
                            // the column name. StripIndex removes a leading lookup index such as
                            // 12;# before the value is shown.
                            if (fileNode.Attributes["ows_" + keyValuePair.Value] != null)
                            {
                                value = this.StripIndex(fileNode.Attributes["ows_" + keyValuePair.Value].Value);
                                if (spAttr.IsMultiLine == true)
                                {
                                    value = SPUtility.AdjustNewLineInStr(value);
                                }
                            }
                            else
                            {
                                // A column missing from the row is reported only if it is a custom
                                // column the list actually has, matched by Name or Title in props.
                                // Its value is then parsed from the ows_MetaInfo attribute with
                                // the key column + :SW|. Any other missing column is skipped by
                                // continue.
                                if (_CustAttributeDict.ContainsKey(keyValuePair.Value))
                                {
                                    bool attributeExistsInSPMetaData = false;
                                    foreach (_sProperty prop in props)
                                    {
                                        if (prop.Name.Equals(keyValuePair.Value))
                                        {
                                            attributeExistsInSPMetaData = true;
                                            break;
                                        }
                                        else if (_CustAttributeDict.ContainsKey(keyValuePair.Value))
                                        {
                                            if (prop.Title.Equals(keyValuePair.Value))
                                            {
                                                attributeExistsInSPMetaData = true;
                                                break;
                                            }
                                        }
                                    }
                                    if (!attributeExistsInSPMetaData)
                                    {
                                        continue;
                                    }
                                    else
                                    {
                                        value = SPUtility.ParseMetaInfoAndGetAttribute(fileNode.Attributes["ows_MetaInfo"].Value, keyValuePair.Value + ":SW|");
                                    }
                                }
                                else
                                {
                                    continue;
                                }
                            }
                            // && binds more tightly than ||, so this reads: a document not checked
                            // out, or a folder with no checked-out files. In that case TITLE and
                            // NAME become editable even when the rules above made them read-only.
                            if (this.ObjectType == SP_OBJECT_TYPE.SIMPLE_DOCUMENT && this.IsCheckedOut == false ||
                                 this.ObjectType == SP_OBJECT_TYPE.FOLDER && folderHasCheckoutFiles == false)
                            {
                                if (keyValuePair.Key == SP_OBJECT_ATTRIBUTE.TITLE || keyValuePair.Key == SP_OBJECT_ATTRIBUTE.NAME)
                                {
                                    spAttr.IsReadOnly = false;
                                }
                            }
                            spAttr.Name  = keyValuePair.Key;
                            // Column names arrive XML-encoded. DecodeName turns sequences such as
                            // _x0020_ back into the characters they stand for, so My_x0020_Col is
                            // shown as My Col.
                            spAttr.Label = System.Xml.XmlConvert.DecodeName(keyValuePair.Value);
                            SPAttributeValuePair spAttrValPair = new SPAttributeValuePair(spAttr, value);
                            spAttrValPairs.Add(spAttrValPair);
                        }
                    }
                }

                return new SPAttributeValuePairs(spAttrValPairs);
            }
            catch (SoapException ex)
            {
                SPUtility.AddSoapExceptionToLogFile(Repository, ex);
                return null;
            }
            catch (Exception ex)
            {
                SPUtility.AddExceptionToLogFile(Repository, ex);
                return null;
            }
        }

        /// <summary>
        /// Same pattern as GetListAttributeValuePairs, but it reads web metadata with GetWeb on
        /// this object's Url and follows SPConstants.sitePropertiesName. Only webData is used from
        /// the call's outputs. Exceptions are logged and give null.
        /// </summary>
        private ISPAttributeValuePairs GetSiteAttributeValuePairs()
        {
            ArrayList spAttrValPairs = new ArrayList();
            try
            {
                _sWebMetadata webData;
                _sWebWithTime[] subWebs;
                _sListWithTime[] lists;
                _sFPUrl[] fpUrls;
                string roles;
                ArrayOfString roleUsers;
                ArrayOfString roleGroups;

                this.Repository._siteDataRepository.GetWeb(this.Url, new NetworkCredential(Repository.UserName,
                                                                                            Repository.Password,
                                                                                            Repository.Domain),
                                                                            out webData, out subWebs, out lists, out fpUrls, out roles, out roleUsers, out roleGroups);
                int i = 0;
                int count = SPConstants.sitePropertiesName.Count;
                for(i = 0; i < count; i++)
                {
                    SPAttribute spAttr = new SPAttribute();
                    spAttr.Type = SP_OBJECT_ATTRIBUTE_TYPE.STRING;
                    string str  = String.Empty;
                    switch(SPConstants.sitePropertiesName[i])
                    {
                        case SP_OBJECT_ATTRIBUTE.AUTHOR:
                            str = webData.Author.ToString();
                            break;
                        case SP_OBJECT_ATTRIBUTE.NAME:
                            str = webData.Title.ToString();
                            break;                            
                        case SP_OBJECT_ATTRIBUTE.LAST_MODIFIED:
                            str = webData.LastModified.ToString();
                            break;
                        case SP_OBJECT_ATTRIBUTE.DESCRIPTION:
                            str = webData.Description.ToString();
                            break;
                        default:
                            break;
                    }
                    spAttr.IsReadOnly = true;
                    spAttr.Name       = SPConstants.sitePropertiesName[i];
                    SPAttributeValuePair spAttrValPair = new SPAttributeValuePair(spAttr, str);
                    spAttrValPairs.Add(spAttrValPair);
                }
                return new SPAttributeValuePairs(spAttrValPairs);
            }
            catch (SoapException ex)
            {
                SPUtility.AddSoapExceptionToLogFile(Repository, ex);
                return null;
            }
            catch (Exception ex)
            {
                SPUtility.AddExceptionToLogFile(Repository, ex);
                return null;
            }
        }

        /// <summary>
        /// Gets list attribute value pair which is not supported by system.
        /// </summary>
        /// <param name="attrName"></param>
        /// <returns></returns>
        private SPAttributeValuePair GetCustomAttributeValuePair(string attrName)
        {
            // Builds a pair for a cached custom attribute from CustomAttributes without a server
            // call. The custom attribute dictionary gives its type and makes it editable only
            // while the item is checked out. A name not in that dictionary keeps the SPAttribute
            // defaults.
            SPAttribute spAttr = new SPAttribute();
            Dictionary<string, SP_OBJECT_ATTRIBUTE_TYPE> _CustAttributeDict = (Repository.SPPreference.DitaExchangeConnection) ? (SPConstants.DitaExchangeCustAttributeDict) : (SPConstants.CustAttributeDict);
            if ((_CustAttributeDict).ContainsKey(attrName) == true)
            {
                spAttr.Type = SP_OBJECT_ATTRIBUTE_TYPE.STRING;
                foreach (KeyValuePair<string, SP_OBJECT_ATTRIBUTE_TYPE> custAttr in _CustAttributeDict)
                {
                    if (attrName == custAttr.Key)
                    {
                        spAttr.Type = custAttr.Value;
                        break;
                    }
                }
                spAttr.IsReadOnly = (this.IsCheckedOut) ? false : true;
            }

            Dictionary<SP_OBJECT_ATTRIBUTE, string> fixedTfileNode = null;
            // The attribute enum key is found by matching attrName against the column names of the
            // list type, and the first match wins. Null comes back when the dictionary is missing
            // or when no column has that name.
            SPUtility.GetLibAllAttrDictionaryForListType(this.ListType, Repository.SPPreference.DitaExchangeConnection, out fixedTfileNode);
            
            // get all columns of fixed lib type
            if (fixedTfileNode == null)
            {
                return null;
            }
            foreach (KeyValuePair<SP_OBJECT_ATTRIBUTE, string> keyValuePair in fixedTfileNode)
            {                
                // String.Compare is case-sensitive here, so a name that differs only in case does
                // not match.
                if (String.Compare(keyValuePair.Value, attrName) == 0)
                {
                    spAttr.Name = keyValuePair.Key;
                    spAttr.Label = attrName;
                    string value = null;
                    // TryGetValue leaves value null when the attribute was never stored, and the
                    // pair is still returned with that null value.
                    this.CustomAttributes.TryGetValue(attrName, out value);
                    return new SPAttributeValuePair(spAttr, value);
                }
            }
                        
            return null;
        }

        /// <summary>
        /// Answers from fields this object already holds, without a server call. Only the first
        /// dictionary entry whose column name equals attrName is considered. TITLE, ID, URL,
        /// CREATED_BY and CREATED_ON give a read-only string pair; any other key ends the search
        /// and null is returned.
        /// </summary>
        private SPAttributeValuePair GetStoredAttribute(string attrName, Dictionary<SP_OBJECT_ATTRIBUTE, string> dict)
        {
            foreach (KeyValuePair<SP_OBJECT_ATTRIBUTE, string> keyValuePair in dict)
            {
                if (keyValuePair.Value.Equals(attrName))
                {
                    string str = null;
                    if (keyValuePair.Key == SP_OBJECT_ATTRIBUTE.TITLE)
                    {
                        str = this.Title;
                    }
                    else if (keyValuePair.Key == SP_OBJECT_ATTRIBUTE.ID)
                    {
                        str = this.Id;
                    }
                    else if (keyValuePair.Key == SP_OBJECT_ATTRIBUTE.URL)
                    {
                        str = this.Url;
                    }
                    else if (keyValuePair.Key == SP_OBJECT_ATTRIBUTE.CREATED_BY)
                    {
                        str = this.CreatedBy;
                    }
                    else if (keyValuePair.Key == SP_OBJECT_ATTRIBUTE.CREATED_ON)
                    {
                        str = this.CreatedOn;
                    }
                    else
                    {
                        break;
                    }
                    SPAttribute spAttr = new SPAttribute();
                    spAttr.Type = SP_OBJECT_ATTRIBUTE_TYPE.STRING;
                    spAttr.Name = keyValuePair.Key;
                    spAttr.Label = keyValuePair.Value;
                    return new SPAttributeValuePair(spAttr, str);
                }
            }
            return null;        
        }

        /// <summary>
        /// Get the attribute value pair of the specific attribute name of a directory/document.
        /// </summary>
        /// <param name="attrName">Attribute name</param>
        /// <returns>AttributeValuePair or null on failure.</returns>
        public ISPAttributeValuePair GetFileAndFolderAttributeValuePair(String attrName)
        {
            // Same single-item query as GetFileAndFolderAttributeValuePairs, except that only the
            // requested column is asked for. Every failure, a missing row, or a column that cannot
            // be resolved ends in null.
            string viewField = "<FieldRef Name=\"" + attrName.ToString() + "\"/>";
            string strCaml = "<Query><Where><Eq><FieldRef Name=\"ID\" /><Value Type=\"Counter\">" + Id.ToString() + " </Value></Eq></Where></Query>";
            string caml = "<ViewFields>" + viewField + "</ViewFields>";
            string strQueryOptions = "<QueryOptions><ViewAttributes Scope='RecursiveAll'/></QueryOptions>";

            try
            {
                Dictionary<SP_OBJECT_ATTRIBUTE, string> tfileNode = null;
                // Column dictionary for the list type, used below to tell known columns from
                // ad-hoc ones.
                SPUtility.GetLibAllAttrDictionaryForListType(this.ListType, Repository.SPPreference.DitaExchangeConnection, out tfileNode);

                // Cached custom attributes are answered from the list's default attributes and
                // CustomAttributes, with no item query. Null is returned when no list attribute
                // carries the name.
                if (Repository.SPPreference.DitaExchangeConnection && this.CustomAttributes.ContainsKey(attrName))
                {
                    bool folderHasCheckoutFiles = false;
                    ISPListAttributes listAttributes = Repository.GetListDefaultAttributes(this.ParentId);
                    foreach (SPListAttribute listAttribute in listAttributes)
                    {
                        if (String.Compare(listAttribute.Name, attrName) == 0)
                        {
                            return CreateCurrentAttributeValuePairForAttribute(listAttribute, folderHasCheckoutFiles);
                        }
                    }
                    return null;
                }
                XmlNode fileNode = Repository._listsRepository.GetListItems(Repository.GetWebUrlForUrl(GetObjServerSideUrl()).SiteUrl, 
                                                                                new NetworkCredential(Repository.UserName, 
                                                                                                        Repository.Password, 
                                                                                                        Repository.Domain),
                                                                                this.ParentId, null, strCaml, caml, null, strQueryOptions, null);
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.LoadXml(fileNode.InnerXml);
                XmlNamespaceManager nsGetAttrs = new XmlNamespaceManager(xmlDoc.NameTable);
                nsGetAttrs.AddNamespace("rs", "urn:schemas-microsoft-com:rowset");
                nsGetAttrs.AddNamespace("z", "#RowsetSchema");
                XmlNode node = xmlDoc.SelectSingleNode("/rs:data/z:row", nsGetAttrs);

                Dictionary<string, SP_OBJECT_ATTRIBUTE_TYPE> _CustAttributeDict = (Repository.SPPreference.DitaExchangeConnection) ? (SPConstants.DitaExchangeCustAttributeDict) : (SPConstants.CustAttributeDict);
                // When no row matches, everything below is skipped and the method returns null
                // after the try.
                if (node != null )
                {
                    SPWebUrl    webUrl  = Repository.GetWebUrlForUrl(this.ServerPath);
                    string      listId  = SPUtility.GetListIdFromDocUrl(Repository, this.ServerPath, webUrl);

                    _sListMetadata          listData    = new _sListMetadata();
                    _sProperty[]            props       = null;
                    // props, the list's column metadata, is used by the fallback for custom
                    // columns that are missing from the row.
                    Repository._siteDataRepository.GetList(webUrl.SiteUrl,
                                                                    new NetworkCredential(Repository.UserName,
                                                                                            Repository.Password,
                                                                                            Repository.Domain),
                                                                    listId, out listData, out props);

                    bool folderHasCheckoutFiles = false;
                    // Worked out as in the bulk method. Here it only affects the TITLE and NAME
                    // rule further down.
                    if (this.ObjectType == SP_OBJECT_TYPE.FOLDER)
                    {
                        ArrayList checkoutObjs = this.GetListCheckOut(this.ParentId, this.ListType, this.Url);
                        if (checkoutObjs != null && checkoutObjs.Count > 0)
                        {
                            folderHasCheckoutFiles = true;
                        }
                    }

                    // A name that is not a column of the list type is reported as an ad-hoc
                    // attribute. Its enum value is one more than the configured custom attribute
                    // count, so a count of 5 gives value 6. It is editable while checked out, and
                    // its value is the row attribute with any index prefix removed, or empty.
                    if (!tfileNode.ContainsValue(attrName))
                    {
                        SPAttribute spAttr = new SPAttribute();
                        string value = String.Empty;
                        spAttr.IsReadOnly = (this.IsCheckedOut) ? false : true;
                        spAttr.Name = (SP_OBJECT_ATTRIBUTE)(SPRepositoryPreference.GetCustAttrCount() + 1);
                        spAttr.Label = attrName;
                        if (node.Attributes["ows_" + attrName] != null)
                        {
                            // strip first field
                            value = this.StripIndex(node.Attributes["ows_" + attrName].Value);
                        }
                        return new SPAttributeValuePair(spAttr, value);
                    }

                    // For a known column, the type, read-only and value rules match the bulk
                    // method, but without multiline handling, choices or name decoding. The first
                    // entry with this column name that is not FMDEPENDENCY is used.
                    foreach (KeyValuePair<SP_OBJECT_ATTRIBUTE, string> keyValuePair in tfileNode)
                    {
                        if (keyValuePair.Key != SP_OBJECT_ATTRIBUTE.FMDEPENDENCY && keyValuePair.Value == attrName)
                        {
                            SPAttribute spAttr = new SPAttribute();

                            if ((_CustAttributeDict).ContainsKey(keyValuePair.Value) == true)
                            {
                                spAttr.Type = SP_OBJECT_ATTRIBUTE_TYPE.STRING;
                                foreach (KeyValuePair<string, SP_OBJECT_ATTRIBUTE_TYPE> custAttr in _CustAttributeDict)
                                {
                                    if (keyValuePair.Value == custAttr.Key)
                                    {
                                        spAttr.Type = custAttr.Value;
                                        break;
                                    }
                                }
                                spAttr.IsReadOnly = (this.IsCheckedOut) ? false : true;
                            }
                            else
                            {
                                spAttr.IsReadOnly = true;
                                spAttr.Type = SP_OBJECT_ATTRIBUTE_TYPE.STRING;
                            }

                            string value = String.Empty;
                            if (node.Attributes["ows_" + keyValuePair.Value] != null)
                            {
                                value = this.StripIndex(node.Attributes["ows_" + keyValuePair.Value].Value);
                            }
                            else
                            {
                                if ((_CustAttributeDict).ContainsKey(keyValuePair.Value))
                                {
                                    bool attributeExistsInSPMetaData = false;
                                    foreach (_sProperty prop in props)
                                    {
                                        if (prop.Name.Equals(keyValuePair.Value))
                                        {
                                            attributeExistsInSPMetaData = true;
                                            break;
                                        }
                                        else if ((_CustAttributeDict).ContainsKey(keyValuePair.Value))
                                        {
                                            if (prop.Title.Equals(keyValuePair.Value))
                                            {
                                                attributeExistsInSPMetaData = true;
                                                break;
                                            }
                                        }
                                    }
                                    // A custom column that the list does not have is skipped. The
                                    // loop then looks for a later entry with the same column name;
                                    // if there is none, the method returns null.
                                    if (!attributeExistsInSPMetaData)
                                    {
                                        continue;
                                    }
                                    else
                                    {
                                        value = SPUtility.ParseMetaInfoAndGetAttribute(node.Attributes["ows_MetaInfo"].Value, keyValuePair.Value + ":SW|");
                                    }
                                }
                                else
                                {
                                    continue;
                                }
                            }
                            // As in the bulk method, && groups before ||: a document that is not
                            // checked out, or a folder without checked-out files, gets editable
                            // TITLE and NAME.
                            if (this.ObjectType == SP_OBJECT_TYPE.SIMPLE_DOCUMENT && this.IsCheckedOut == false ||
                                this.ObjectType == SP_OBJECT_TYPE.FOLDER && folderHasCheckoutFiles == false)
                            {
                                if (keyValuePair.Key == SP_OBJECT_ATTRIBUTE.TITLE)
                                {
                                    spAttr.IsReadOnly = false;
                                }
                                else if (keyValuePair.Key == SP_OBJECT_ATTRIBUTE.NAME)
                                {
                                    spAttr.IsReadOnly = false;
                                }
                            }
                            spAttr.Name = keyValuePair.Key;
                            spAttr.Label = keyValuePair.Value;
                            return new SPAttributeValuePair(spAttr, value);
                        }
                    }
                }
            }
            catch (SoapException SOAPEx)
            {
                SPUtility.AddSoapExceptionToLogFile(Repository, SOAPEx);
            }
            catch (Exception Ex)
            {
                SPUtility.AddExceptionToLogFile(Repository, Ex);
            }
            return null;
        }

        /// <summary>
        /// Get the attribute value pair of the specific attribute name of a list.
        /// </summary>
        /// <param name="attrName">Attribute name</param>
        /// <returns>AttributeValuePair or null on failure.</returns>
        public ISPAttributeValuePair GetListAttributeValuePair(String attrName)
        {
            // Resolved before the try, so an exception while finding the web goes to the caller
            // instead of being logged.
            SPWebUrl spWebUrl = Repository.GetWebUrlForUrl(GetObjServerSideUrl());
            
            try
            {
                // Under DitaExchangeConnection a cached custom attribute is answered first. A null
                // result falls through to the service call below.
                if (Repository.SPPreference.DitaExchangeConnection && CustomAttributes.ContainsKey(attrName))
                {
                    SPAttributeValuePair attrValuePair = GetCustomAttributeValuePair(attrName);
                    if (attrValuePair != null) return attrValuePair;
                }

                _sListMetadata          listData    = new _sListMetadata();
                _sProperty[]            customPros  = null;
                Repository._siteDataRepository.GetList(spWebUrl.SiteUrl, 
                                                            new NetworkCredential(Repository.UserName, 
                                                                                  Repository.Password, 
                                                                                  Repository.Domain), 
                                                            this.Id, out listData, out customPros);
                SPAttribute spAttr = null;
                string str = String.Empty;
                
                // Only four literal names are supported, each mapped to a metadata field and an
                // attribute enum value. Any other name returns null, after the service call has
                // already been made.
                if(attrName == "Author")
                {
                    spAttr = new SPAttribute();
                    str    = listData.Author.ToString();
                    spAttr.Name = SP_OBJECT_ATTRIBUTE.AUTHOR;
                }
                else if(attrName == "Name")
                {
                    spAttr = new SPAttribute();
                    str    = listData.Title.ToString();
                    spAttr.Name = SP_OBJECT_ATTRIBUTE.NAME;
                }
                else if(attrName == "Modified")
                {
                    spAttr = new SPAttribute();
                    str    = listData.LastModified.ToString();
                    spAttr.Name = SP_OBJECT_ATTRIBUTE.LAST_MODIFIED;
                }
                else if (attrName == "Description")
                {
                    spAttr = new SPAttribute();
                    str = listData.Description.ToString();
                    spAttr.Name = SP_OBJECT_ATTRIBUTE.DESCRIPTION;
                }
                else
                {
                    return null;
                }
                spAttr.Type       = SP_OBJECT_ATTRIBUTE_TYPE.STRING;
                spAttr.IsReadOnly = true;
                return new SPAttributeValuePair(spAttr, str);
            }
            catch (SoapException SOAPEx)
            {
                SPUtility.AddSoapExceptionToLogFile(Repository, SOAPEx);
            }
            catch (Exception Ex)
            {
                SPUtility.AddExceptionToLogFile(Repository, Ex);
            }
            return null;
        }

        /// <summary>
        /// Get the attribute value pair of the specific attribute name of a site.
        /// </summary>
        /// <param name="attrName">Attribute name</param>
        /// <returns>AttributeValuePair or null on failure.</returns>
        public ISPAttributeValuePair GetSiteAttributeValuePair(String attrName)
        {
            // Reads web metadata for this object's Url and supports the same four names as
            // GetListAttributeValuePair. Sites have no cached-attribute path.
            try
            {
                _sWebMetadata webData;
                _sWebWithTime[] subWebs;
                _sListWithTime[] lists;
                _sFPUrl[] fpUrls;
                string roles;
                ArrayOfString roleUsers;
                ArrayOfString roleGroups;
                Repository._siteDataRepository.GetWeb(Url, new NetworkCredential(Repository.UserName,
                                                                                    Repository.Password,
                                                                                    Repository.Domain),
                                                                    out webData, out subWebs, out lists, out fpUrls, out roles, out roleUsers, out roleGroups);

                SPAttribute spAttr  = null;
                string str  = String.Empty;
                
                if(attrName == "Author")
                {
                    spAttr = new SPAttribute();
                    str    = webData.Author.ToString();
                    spAttr.Name = SP_OBJECT_ATTRIBUTE.AUTHOR;
                }
                else if(attrName == "Name")
                {
                    spAttr = new SPAttribute();
                    str    = webData.Title.ToString();
                    spAttr.Name = SP_OBJECT_ATTRIBUTE.NAME;
                }
                else if(attrName == "Modified")
                {
                    spAttr = new SPAttribute();
                    str    = webData.LastModified.ToString();
                    spAttr.Name = SP_OBJECT_ATTRIBUTE.LAST_MODIFIED;
                }
                else if (attrName == "Description")
                {
                    spAttr = new SPAttribute();
                    str = webData.Description.ToString();
                    spAttr.Name = SP_OBJECT_ATTRIBUTE.DESCRIPTION;
                }
                else
                {
                    return null;
                }
                spAttr.Type       = SP_OBJECT_ATTRIBUTE_TYPE.STRING;
                spAttr.IsReadOnly = true;
                return new SPAttributeValuePair(spAttr, str);
            }
            catch (SoapException SOAPEx)
            {
                SPUtility.AddSoapExceptionToLogFile(Repository, SOAPEx);
            }
            catch (Exception Ex)
            {
                SPUtility.AddExceptionToLogFile(Repository, Ex);
            }
            return null;
        }

        ///<Summary>
        /// Get the attribute value pair of the specific attribut name.
        ///</Summary>
        ///<param name="attrName">Attribute name</param>
        ///<returns>AttributeValuePair or null on failure.</returns>
        public ISPAttributeValuePair GetAttributeValuePair(String attrName)
        {
            // Routes to the getter for this object's kind. Unknown kinds give null.
            switch (this.ObjectType)
            {
                case SP_OBJECT_TYPE.FOLDER:
                case SP_OBJECT_TYPE.SIMPLE_DOCUMENT:
                    return this.GetFileAndFolderAttributeValuePair(attrName);
                case SP_OBJECT_TYPE.LIST:
                    return this.GetListAttributeValuePair(attrName);
                case SP_OBJECT_TYPE.SITE:
                    return this.GetSiteAttributeValuePair(attrName);
                default:
                    return null;
            }
        }
        ///<Summary>
        /// Get the attribute value pairs of current object.
        ///</Summary>
        public ISPAttributeValuePairs GetAttributeValuePairs()
        {
            // Same routing for the full attribute set. Each branch returns null on failure, so
            // null here can mean an unknown kind or a failed request.
            switch (this.ObjectType)
            {
                case SP_OBJECT_TYPE.FOLDER:
                case SP_OBJECT_TYPE.SIMPLE_DOCUMENT:
                    return GetFileAndFolderAttributeValuePairs();
                case SP_OBJECT_TYPE.LIST:
                    return GetListAttributeValuePairs();
                case SP_OBJECT_TYPE.SITE:
                    return GetSiteAttributeValuePairs();
                default:
                    return null;
            }
        }

        ///<Summary>
        /// Set the attribute value pairs of current object to repository.
        ///</Summary>
        public ISPError UpdateAttributes(ISPAttributeValuePairs spValPairs)
        {
            // Sends the changed values as one Update command through UpdateListItems. The returned
            // error object carries SUCCESS unless the input, the object kind, the service result
            // or an exception says otherwise.
            SPError spErr = new SPError(SPS_ERROR.SUCCESS, String.Empty, String.Empty);

            if (spValPairs == null)
            {
                spErr.ErrorCode = SPS_ERROR.FAILURE;
                return spErr;
            }

            // Only folders and documents can be updated; lists and sites get
            // OBJECT_OPERATION_NOT_PERMITTED.
            if (this.ObjectType == SP_OBJECT_TYPE.LIST || this.ObjectType == SP_OBJECT_TYPE.SITE)
            {
                spErr.ErrorCode = SPS_ERROR.OBJECT_OPERATION_NOT_PERMITTED;
                return spErr;
            }

            string serverSideUrl = this.GetObjServerSideUrl();
            // For folders and documents the server URL is ServerUrl + / + Url, so cutting off
            // ServerUrl leaves / + Url.
            string relativeUrl = serverSideUrl.Substring(Repository.ServerUrl.Length);
            try
            {
                bool urlUpdated = false;
                string renamedto = string.Empty;
                // The ID field selects the item. SPUtility.GetUpdateFieldValue writes the other
                // fields and sets urlUpdated through its ref argument; when it is set, the code
                // below deletes the local copy.
                string ufpFields = "<Field Name='ID'>" + this.Id + "</Field>" + SPUtility.GetUpdateFieldValue(spValPairs, this.ListType, relativeUrl, ref urlUpdated, ref renamedto, Repository.SPPreference.DitaExchangeConnection);
                SPWebUrl spWebUrl = Repository.GetWebUrlForUrl(serverSideUrl);

                // PreCalc and OnError='Continue' are passed as Batch attributes, and a single
                // Method element with ID 1 carries the update.
                string updates = "<Batch PreCalc='TRUE' OnError='Continue'>" +
                                   "<Method ID='1' Cmd='Update'>" + ufpFields + "</Method>" +
                                   "</Batch>";

                XmlNode resultNode = Repository._listsRepository.UpdateListItems(spWebUrl.SiteUrl, 
                                                new NetworkCredential(Repository.UserName, Repository.Password, Repository.Domain), this.ParentId, updates);
                // The result text has its trailing zeros removed and then its leading 0 and x
                // characters; anything left over is treated as error text. For example, 0x00000000
                // becomes 0x after TrimEnd and an empty string after TrimStart, which means
                // success.
                string str = resultNode.InnerText.ToString().TrimEnd('0');
                str = str.TrimStart('0', 'x');
                if (!String.IsNullOrEmpty(str))
                {
                    spErr.ErrorCode = SPS_ERROR.FAILURE;
                    spErr.FM_Description = str;
                }
                else
                {
                    // When the item's URL changed, the local copy still sits at the path built
                    // from the old Url, which this object keeps. That file or directory is
                    // deleted.
                    if (urlUpdated)
                    {
                        string objPath = this.GetObjLocalPath();
                        switch (this.ObjectType)
                        {
                            case SP_OBJECT_TYPE.SIMPLE_DOCUMENT:
                                SPUtility.DeleteLocalFile(objPath);
                                break;
                            case SP_OBJECT_TYPE.FOLDER:
                                SPUtility.ForcedDeleteDirectory(objPath);
                                break;
                        }
                    }
                }
            }
            catch (SoapException e)
            {
                // Service exceptions and other exceptions are reported in the error object, not
                // thrown, and are not logged here.
                spErr.ErrorCode = SPS_ERROR.FAILURE;
                spErr.FM_Description = e.Detail.InnerText;
            }
            catch (Exception e)
            {
                spErr.ErrorCode = SPS_ERROR.FAILURE;
                spErr.FM_Description = e.Message;
            }
            return spErr;
        }

        ///<Summary>
        /// Create a new object on top of current object under the repository(make sure you are a valid user,
        /// otherwise the operation may failed for access error).
        ///</Summary>
        public ISPObject CreateRepositoryObject(ISPObjectParam SPObjectParam)
        {
            // Only lists and folders can hold a new folder. Documents, sites and a null parameter
            // give null.
            if (SPObjectParam == null || ObjectType == SP_OBJECT_TYPE.SIMPLE_DOCUMENT || 
                ObjectType == SP_OBJECT_TYPE.SITE)
            {
                return null;
            }
            SPObject newObject = null;
            try
            {
                string newObjId     = String.Empty;
                string parentId     = String.Empty;
                // newObjId is the list the batch is sent to: a list's own Id, or a folder's
                // containing list. The same value is stored as the new object's ParentId.
                if (ObjectType == SP_OBJECT_TYPE.LIST)
                {
                    newObjId = this.Id;
                    parentId = this.Id;
                }
                else if (ObjectType == SP_OBJECT_TYPE.FOLDER)
                {
                    newObjId = this.ParentId;
                    parentId = this.ParentId;
                }
                string serverSideUrl = GetObjServerSideUrl();
                SPWebUrl spWebUrl    = Repository.GetWebUrlForUrl(serverSideUrl);
                string relUrl        = serverSideUrl.Substring(Repository.ServerUrl.Length);
                // A single New command creates a folder. FSObjType 1 marks a folder item,
                // RootFolder names the current location, and FileRef is that location plus the
                // trimmed, escaped name.
                string newfolderProperties = "<Batch PreCalc='TRUE' OnError='Continue' RootFolder='" + SPUtility.EscapeCharForXml(relUrl) + "'>" +
                                          "<Method ID='1' Cmd='New'>" +
                                          "<Field Name='ID'>New</Field>" +
                                          "<Field Name='FSObjType'>1</Field>" +
                                          "<Field Name='FileRef'>" + relUrl + "/" + SPUtility.EscapeCharForXml(SPObjectParam.Name.Trim()) + "</Field>" +
                                          "</Method>" +
                                          "</Batch>";

                XmlNode method = Repository._listsRepository.UpdateListItems(spWebUrl.SiteUrl,
                                        new NetworkCredential(Repository.UserName, 
                                                              Repository.Password, 
                                                              Repository.Domain), newObjId, newfolderProperties);
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.LoadXml(method.InnerXml);
                XmlNamespaceManager ns = new XmlNamespaceManager(xmlDoc.NameTable);
                ns.AddNamespace("rs", "urn:schemas-microsoft-com:rowset");
                ns.AddNamespace("z", "#RowsetSchema");
                ns.AddNamespace("sp", "http://schemas.microsoft.com/sharepoint/soap/");
                // No result rows means nothing was created, and null is returned without an error.
                XmlNodeList nodes = xmlDoc.SelectNodes("/sp:Result/z:row", ns);
                if (nodes.Count == 0)
                {
                    return null;
                }

                // Each returned row builds a new folder object; when several rows come back, only
                // the last one is returned. The column names for UniqueId, Title and FileRef come
                // from the list type's fixed attribute dictionary.
                foreach (XmlNode node in nodes)
                {
                    Dictionary<string, string> dic;
                    SPUtility.GetLibFixedAttrDictionaryForListType(this.ListType, Repository.SPPreference.DitaExchangeConnection, out dic);
                    string str = string.Empty;
                    dic.TryGetValue("UniqueId", out str);
                    // A row that lacks one of these attributes throws here; the exception is
                    // logged and rethrown to the caller.
                    string Id = this.StripIndex(node.Attributes[str].Value);
                    newObject = new SPObject(Repository, SP_OBJECT_TYPE.FOLDER, Id);
                    dic.TryGetValue("Title", out str);
                    newObject.Title = node.Attributes[str].Value;
                    dic.TryGetValue("FileRef", out str);
                    newObject.Url = this.StripIndex(node.Attributes[str].Value);
                    newObject.ParentId = parentId;
                    // Creates the local mirror directory for the new folder straight away.
                    newObject.UpdateLocalDiskInfo();
                    newObject.ListType = this.ListType;
                }
            }
            catch (SoapException ex)
            {
                SPUtility.AddSoapExceptionToLogFile(Repository, ex);
                throw  ex;
            }
            catch (Exception ex)
            {
                SPUtility.AddExceptionToLogFile(Repository, ex);
                throw  ex;
            }

            return newObject;

        }

        ///<Summary>
        /// Refresh current object.
        ///</Summary>
        private bool RefreshList()
        {
            // Only the title is refreshed from the list metadata. Unlike RefreshSite, failures are
            // logged and rethrown, so Refresh throws for lists.
            try
            {
                _sListMetadata          listData    = new _sListMetadata();
                _sProperty[]            customPros  = null;
                Repository._siteDataRepository.GetList(Repository.GetWebUrlForUrl(GetObjServerSideUrl()).SiteUrl, 
                                                            new NetworkCredential(Repository.UserName, 
                                                                                  Repository.Password, 
                                                                                  Repository.Domain), 
                                                            this.Id, out listData, out customPros);
                this.Title = listData.Title;
            }
            catch (SoapException ex)
            {
                SPUtility.AddSoapExceptionToLogFile(Repository, ex);
                throw ex;
            }
            catch (Exception ex)
            {
                SPUtility.AddExceptionToLogFile(Repository, ex);
                throw ex;
            }

            return true;
        }
        ///<Summary>
        /// Refresh current object.
        ///</Summary>
        private bool RefreshDocOrDir()
        {
            // Reads the item's row again and resets the title, URL, checkout state and, under
            // DitaExchangeConnection, the cached custom attributes. It then makes sure the local
            // directory exists. Exceptions inside the try are logged and rethrown.
            SPError spErr = new SPError(SPS_ERROR.SUCCESS, String.Empty, String.Empty);
            string strCaml = "<Query><Where><Eq><FieldRef Name='ID'/><Value Type='Counter'>" + this.Id + "</Value></Eq></Where></Query>";
            // IncludeMandatoryColumns False limits the row to the requested view fields.
            string strQueryOptions = "<QueryOptions><IncludeMandatoryColumns>False</IncludeMandatoryColumns><ViewAttributes Scope='RecursiveAll'/></QueryOptions>";
            // Worked out before the try, so a failure here goes to the caller without being
            // logged.
            string strViewFields = SPUtility.GetAllViewFieldsForList(this.ParentId, m_strListType, Repository);
            string caml = "<ViewFields>" + strViewFields + "</ViewFields>";
            try
            {
                Dictionary<string, string> fixedAttributes;                
                // Maps the logical names Title, FileRef and CheckoutUser to the attribute names
                // the rowset uses for this list type.
                SPUtility.GetLibFixedAttrDictionaryForListType(m_strListType, Repository.SPPreference.DitaExchangeConnection, out fixedAttributes);
                XmlNode fileListAttrNode = Repository._listsRepository.GetListItems(Repository.GetWebUrlForUrl(GetObjServerSideUrl()).SiteUrl, 
                                                                                 new NetworkCredential(Repository.UserName, 
                                                                                                       Repository.Password, 
                                                                                                       Repository.Domain), 
                                                                                 this.ParentId, null, strCaml, caml, null, strQueryOptions,
                                                                                 null);
                XmlDocument xmlAttrDoc = new XmlDocument();
                xmlAttrDoc.LoadXml(fileListAttrNode.InnerXml);
                XmlNamespaceManager nsGetAttrs = new XmlNamespaceManager(xmlAttrDoc.NameTable);
                nsGetAttrs.AddNamespace("rs", "urn:schemas-microsoft-com:rowset");
                nsGetAttrs.AddNamespace("z", "#RowsetSchema");
                XmlNodeList fileNodes = xmlAttrDoc.SelectNodes("/rs:data/z:row", nsGetAttrs);
                // ID is unique within a list, so there is normally one row. With no row nothing is
                // overwritten, but the directory step below still runs.
                foreach (XmlNode fileNode in fileNodes)
                {
                    string str = string.Empty;
                    fixedAttributes.TryGetValue("Title" , out str);
                    this.Title = fileNode.Attributes[str].Value;
                    fixedAttributes.TryGetValue("FileRef", out str);
                    this.Url   = this.StripIndex(fileNode.Attributes[str].Value);
                    fixedAttributes.TryGetValue("CheckoutUser", out str);
                    // The presence of the checkout user attribute is what marks the item checked
                    // out. Whether the holder is the current user is decided by
                    // Repository.UserIsLoggedIn, using the id parsed from that value.
                    XmlNode userNode = fileNode.Attributes[str];
                    if (userNode != null)
                    {
                        this.Checked_Out_By = StripIndex(userNode.Value);
                        this.IsCheckedOut   = true;
                        if (Repository.UserIsLoggedIn(SPUtility.GetUserIdFromNodeValue(userNode.Value)))
                        {
                            this.CheckOutByMe = true;
                        }
                        else
                        {
                            this.CheckOutByMe = false;
                        }
                    }
                    else
                    {
                        this.IsCheckedOut = false;
                        this.CheckOutByMe = false;
                    }
                    if (Repository.SPPreference.DitaExchangeConnection)
                    {                        
                        // Every default list attribute gets an entry. Columns missing from the row
                        // are stored as null, so a later ContainsKey check succeeds but finds a
                        // null value.
                        ISPListAttributes listAttributes = Repository.GetListDefaultAttributes(this.ParentId);
                        foreach (SPListAttribute listAttribute in listAttributes)
                        {
                            string value = null;
                            if (fileNode.Attributes["ows_" + listAttribute.Name] != null)
                            {
                                value = SPUtility.TransformAttributeValueAccordingToFmInterpretation(listAttribute, fileNode.Attributes["ows_" + listAttribute.Name].Value);
                            }
                            this.CustomAttributes[listAttribute.Name] = value;
                        }
                    }

                }
                UpdateLocalDiskInfo();
            }
            catch (SoapException ex)
            {
                SPUtility.AddSoapExceptionToLogFile(Repository, ex);
                throw ex;
            }
            catch (Exception ex)
            {
                SPUtility.AddExceptionToLogFile(Repository, ex);
                throw ex;
            }
            return true;
        }

        ///<Summary>
        /// Refresh current object.
        ///</Summary>
        private bool RefreshSite()
        {
            // Refreshes only the title from the web metadata. Failures are logged and reported as
            // false, not thrown.
            _sWebMetadata webData = null;
            _sWebWithTime[] subWebs = null;
            _sListWithTime[] lists = null;
            _sFPUrl[] fpUrls = null;
            try
            {
                string roles;
                ArrayOfString roleUsers;
                ArrayOfString roleGroups;
                Repository._siteDataRepository.GetWeb(Url, new NetworkCredential(Repository.UserName,
                                                                                    Repository.Password,
                                                                                    Repository.Domain),
                                                                    out webData, out subWebs, out lists, out fpUrls, out roles, out roleUsers, out roleGroups);
                this.Title = webData.Title;
            }
            catch (SoapException ex)
            {
                SPUtility.AddSoapExceptionToLogFile(Repository, ex);
                return false;
            }
            catch (Exception ex)
            {
                SPUtility.AddExceptionToLogFile(Repository, ex);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Get the last version of the object.
        /// </summary>
        private void GetLastVersion()
        {
            // Only documents have versions. For the other kinds, and when the URL maps to no web,
            // the version stays unloaded.
            if (ObjectType == SP_OBJECT_TYPE.LIST || ObjectType == SP_OBJECT_TYPE.SITE ||
                ObjectType == SP_OBJECT_TYPE.FOLDER)
            {
                return;
            }
            SPWebUrl webUrl = Repository.GetWebUrlForUrl(GetObjServerSideUrl());
            if (webUrl == null)
            {
                return;
            }
            try
            {
                XmlNode node = this.Repository._versionsRepository.GetVersions(webUrl.SiteUrl, new NetworkCredential(Repository.UserName, Repository.Password, Repository.Domain), webUrl.FileUrl);
                if (node != null)
                {
                    XmlDocument xmlDoc = new XmlDocument();
                    xmlDoc.LoadXml(node.OuterXml);
                    XmlNamespaceManager nsResult = new XmlNamespaceManager(xmlDoc.NameTable);
                    nsResult.AddNamespace("sp", "http://schemas.microsoft.com/sharepoint/soap/");
                    // The Versions service lists every version, and the one whose label starts
                    // with @ is the current one. Its label without the @ becomes CurrentVersion,
                    // so @3.0 gives 3.0, and the loop stops there. If no label starts with @,
                    // nothing is set.
                    XmlNodeList results = xmlDoc.SelectNodes("/sp:results/sp:result", nsResult);
                    foreach (XmlNode result in results)
                    {
                        string version = result.Attributes["version"].Value;
                        if (version. IndexOf("@") == 0)
                        {
                            if (m_objSPVersion == null)
                            {
                                m_objSPVersion = new SPVersion();
                            }
                            m_objSPVersion.CurrentVersion = version.Substring(1);
                            this.m_bIsLatestVersion = true;
                            m_objSPVersion.Url = result.Attributes["url"].Value;
                            m_objSPVersion.ModifiedBy = result.Attributes["createdBy"].Value;
                            m_objSPVersion.Comment = result.Attributes["comments"].Value;
                            m_objSPVersion.Modified = result.Attributes["created"].Value;
                            m_objSPVersion.Size = result.Attributes["size"].Value;
                            break;
                        }
                    }
                }
            }
            catch (SoapException ex)
            {
                // Rethrown after logging, so the Version getter passes the exception on to whoever
                // read the property.
                SPUtility.AddSoapExceptionToLogFile(Repository, ex);
                throw ex;
            }
            catch (Exception ex)
            {                
                SPUtility.AddExceptionToLogFile(Repository, ex);
                throw ex;
            }
        }

        /// <summary>
        /// Read the sites/lists to which user has checked out files.
        /// </summary>
        /// <param name="siteName"></param>
        /// <returns></returns>
        private ArrayList GetSiteCheckOut(string siteName)
        {
            // Collects checked-out items across a site tree, first recursively through each
            // sub-web and then through this web's own libraries. Each half has its own error
            // handling, so a service failure in one half still returns what the other half found.
            ArrayList objList = new ArrayList();

            try
            {
                // Only a SoapException is caught around the sub-web walk; any other exception from
                // it leaves the method.
                XmlNode node = Repository._webRepository.GetWebCollection(siteName, 
                                                                        new NetworkCredential(Repository.UserName, 
                                                                                              Repository.Password, 
                                                                                              Repository.Domain));
                XmlNodeList nodeList = node.ChildNodes;
                for (int nodeCount = 0; nodeCount < nodeList.Count; nodeCount++)
                {
                    ArrayList objTempList = null;

                    string strSiteName = nodeList[nodeCount].Attributes["Url"].Value;
                    objTempList        = GetSiteCheckOut(strSiteName);
                    objList.AddRange(objTempList);
                }
            }
            catch (SoapException ex)
            {
                SPError spErr = new SPError(SPS_ERROR.FAILURE, String.Empty, ex.Detail.InnerText);
                SPUtility.AddSoapExceptionToLogFile(Repository, ex);
            }

            try
            {
                _sList[] listsTemp;
                Repository._siteDataRepository.GetListCollection(siteName, 
                                                                 new NetworkCredential(Repository.UserName, 
                                                                                       Repository.Password, 
                                                                                       Repository.Domain), 
                                                                 out listsTemp);
                foreach (_sList list in listsTemp)
                {
                    // Lists whose base template does not map to a library type are skipped.
                    if (!String.IsNullOrEmpty(SPUtility.GetLibraryBaseTemplateType(list.BaseTemplate, Repository.SPPreference.DitaExchangeConnection)))
                    {
                        ArrayList objTempList = null;
                        // siteName is passed on so that the query runs against that web rather
                        // than this object's web.
                        objTempList           = GetListCheckOut(list.InternalName, list.BaseTemplate, String.Empty, siteName);
                        objList.AddRange(objTempList);
                    }
                }
            }
            catch (SoapException ex)
            {
                SPUtility.AddSoapExceptionToLogFile(Repository, ex);
            }
            catch (Exception ex)
            {
                SPUtility.AddExceptionToLogFile(Repository, ex);
            }

            return objList;
        }

        /// <summary>
        /// Get check out objects in a Doc/Image list.
        /// </summary>
        /// <param name="listId"></param>
        /// <param name="listType"></param>
        /// <param name="subFolder"></param>
        /// <returns></returns>
        private ArrayList GetListCheckOut(string listId, string listType, string subFolder, string siteUrl = null)
        {
            // Queries, recursively, for items whose CheckoutUser field is set, optionally inside
            // one folder. Exceptions are logged and rethrown to the caller.
            ArrayList objList = null;

            string query         = "<Query><Where><IsNotNull><FieldRef Name='CheckoutUser' /></IsNotNull></Where></Query>";
            string queryOptions  = "<ViewAttributes Scope='Recursive'/>";

            // A folder limit is written as <Folder>/ followed by the folder's relative URL.
            if (!String.IsNullOrEmpty(subFolder))
            {
                queryOptions = queryOptions + "<Folder>/" + subFolder + "</Folder>";
            }

            try
            {
                this.GetListObjectsForSetting(listId, listType, query, queryOptions, out objList, siteUrl);
            }
            catch (SoapException ex)
            {
                SPUtility.AddSoapExceptionToLogFile(Repository, ex);
                throw ex;
            }
            catch (Exception ex)
            {
                SPUtility.AddExceptionToLogFile(Repository, ex);
                throw ex;
            }

            return objList;
        }

        /// <summary>
        /// Check out the objects under this repository.
        /// </summary>
        /// <returns></returns>
        public ISPOperationResult ListCheckOut()
        {
            // Sites search their whole tree, using Id as the web URL. Lists search themselves, and
            // folders search within their Url in the containing list. Documents and other kinds
            // pass null to SPObjects. The error is always SUCCESS, and exceptions from the list
            // queries go to the caller.
            ArrayList objList = null;
            switch (this.ObjectType)
            {
                case SP_OBJECT_TYPE.SITE:
                {
                    objList  = GetSiteCheckOut(Id);
                    break;
                }
                case SP_OBJECT_TYPE.LIST:
                {
                    objList = GetListCheckOut(this.Id, this.m_strListType, String.Empty);
                    break;
                }
                case SP_OBJECT_TYPE.FOLDER:
                {
                    objList = GetListCheckOut(this.ParentId, this.m_strListType, this.Url);
                    break;
                }
            }
            SPObjects opObjects = new SPObjects(objList);
            SPError spErr = new SPError(SPS_ERROR.SUCCESS, String.Empty, String.Empty);
            return new SPOperationResult(spErr, opObjects);
        }

        ///<Summary>
        /// Move current object to a different location under the same Repository.
        ///</Summary>
        public ISPOperationResult Move(ISPObject SPTargetObject)
        {
            // Lists and sites cannot be moved and get INVALID_OPERATION. After a move this object
            // keeps its old Url and local copy; nothing here updates them.
            SPObjects opObjects  = null;
            SPError   spErr = new SPError(SPS_ERROR.SUCCESS, "", "");
            SPOperationResult opRet = null;
            if (ObjectType == SP_OBJECT_TYPE.LIST || ObjectType == SP_OBJECT_TYPE.SITE)
            {
                spErr.ErrorCode = SPS_ERROR.INVALID_OPERATION;
                opRet = new SPOperationResult(spErr, opObjects);
                return opRet;
            }

            try
            {
                string serverSideUrl = GetObjServerSideUrl();
                switch (this.ObjectType)
                {
                    case SP_OBJECT_TYPE.FOLDER:
                    case SP_OBJECT_TYPE.SIMPLE_DOCUMENT:
                    {
                        // Moves through FrontPage RPC into the target list or folder, keeping the
                        // name. Any failure is reported as OPERATION_NOT_IMPLEMENTED with the
                        // exception text.
                        SPFprpc fpRpcLib = new SPFprpc(Repository.UserName, Repository.Password, Repository.SPHost, Repository.Domain, Repository.UserDisplayName);                        
                        // The target path is the target object's server path plus the file or
                        // folder name taken from this object's Url.
                        fpRpcLib.MoveOrCopy(serverSideUrl, SPTargetObject.ServerPath + "/" + Path.GetFileName(this.Url), false);
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                spErr.ErrorCode      = SPS_ERROR.OPERATION_NOT_IMPLEMENTED;
                spErr.SP_Description = ex.ToString();
            }
            opRet = new SPOperationResult(spErr, opObjects);
            return opRet;
        }

        ///<Summary>
        /// Copy current object to a different location under the same Repository.
        ///</Summary>
        public ISPOperationResult Copy(ISPObject SPObject)
        {
            // Copies a document with the Copy web service, keeping the same file name inside the
            // target object. Only SoapException is caught; other exceptions go to the caller after
            // the proxy has been disposed.
            SPObjects opObjects = null;
            SPError spErr = new SPError(SPS_ERROR.SUCCESS, "", "");
            SPOperationResult opRet = null;
            if (ObjectType == SP_OBJECT_TYPE.LIST || ObjectType == SP_OBJECT_TYPE.SITE ||
                ObjectType == SP_OBJECT_TYPE.FOLDER)
            {
                spErr.ErrorCode = SPS_ERROR.INVALID_OPERATION;
                opRet = new SPOperationResult(spErr, opObjects);
                return opRet;
            }

            Adobe.FM.SharePoint.Connector.Copy.Copy objCopyService = new Adobe.FM.SharePoint.Connector.Copy.Copy();
            objCopyService.Credentials = new NetworkCredential(Repository.UserName, Repository.Password, Repository.Domain);
            objCopyService.Url = Repository.SPHost + "/_vti_bin/Copy.asmx";
            CopyResult objCopyResult = new CopyResult();
            // A single destination: the target's server path plus this object's file name.
            string[] objDestinationUrls = { SPObject.ServerPath + "/" + Path.GetFileName(this.Url) };
            CopyResult[] objCopyResults = { objCopyResult };
            try
            {
                objCopyService.CopyIntoItemsLocal(GetObjServerSideUrl(), objDestinationUrls, out objCopyResults);
                // Each result overwrites the description, so the last one's text remains. A null
                // ErrorMessage means that destination succeeded, and FAILURE stays set once any
                // result reports an error.
                foreach (CopyResult copyResult in objCopyResults)
                {
                    if (copyResult.ErrorMessage == null)
                    {
                        spErr.SP_Description = "Copy Operation on " + copyResult.DestinationUrl + " Completed.\r\n";
                    }
                    else
                    {
                        spErr.ErrorCode = SPS_ERROR.FAILURE;
                        spErr.SP_Description = "Copy Operation Failed.\r\n" + copyResult.ErrorMessage;
                    }
                }
            }
            catch(SoapException ex)
            {
                    spErr.SP_Description = ex.Detail.InnerText;
                    spErr.ErrorCode = SPS_ERROR.FAILURE;
            }
            finally
            {
                objCopyService.Dispose();
            }
            opRet = new SPOperationResult(spErr, opObjects);
            return opRet;
        }

        ///<Summary>
        /// Delete current object from server.
        ///</Summary>
        public ISPOperationResult Delete(ISPDeleteParam SPDeleteParam)
        {
            // Lists and sites cannot be deleted. A null parameter returns SUCCESS without deleting
            // anything.
            SPObjects opObjects = null;
            bool    canDeleteDir = false;
            SPError spErr = new SPError(SPS_ERROR.SUCCESS, String.Empty, String.Empty);
            SPOperationResult opRet;
            if (ObjectType == SP_OBJECT_TYPE.LIST || ObjectType == SP_OBJECT_TYPE.SITE)
            {
                spErr.ErrorCode = SPS_ERROR.INVALID_OPERATION;
                opRet  = new SPOperationResult(spErr, opObjects);
                return opRet;
            }
            
            try
            {
                if(SPDeleteParam != null)
                {
                    // The dependents go first: their lists are gone with the main file.
                    if (SPDeleteParam.DeleteDependents)
                    {
                        DeleteDependents(GetObjLocalPath(), SPDeleteParam);
                    }
                    // Documents follow the version deletion strategy. Folders are always removed
                    // whole, on the server first and then locally, with no versioning choice.
                    switch (this.ObjectType)
                    {
                        case SP_OBJECT_TYPE.SIMPLE_DOCUMENT:
                        {
                            if (!ReallyDeleteFileFromServer(GetObjServerSideUrl(), GetObjLocalPath(), SPDeleteParam))
                            {
                                spErr.ErrorCode = SPS_ERROR.FAILURE;
                            }
                            break;
                        }
                        case SP_OBJECT_TYPE.FOLDER:
                        {
                            string localObjPath = GetObjLocalPath();
                            canDeleteDir = ReallyDeleteDirFromServer(GetObjServerSideUrl(), localObjPath);
                            if (canDeleteDir)
                            {
                                SPUtility.ForcedDeleteDirectory(localObjPath);
                            }
                            else
                            {
                                spErr.ErrorCode = SPS_ERROR.FAILURE;
                            }
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception, including one from deleting dependents, is reported as
                // OPERATION_NOT_IMPLEMENTED with the full exception text.
                spErr.ErrorCode      = SPS_ERROR.OPERATION_NOT_IMPLEMENTED;
                spErr.SP_Description = ex.ToString(); 
            }
            opRet = new SPOperationResult(spErr, opObjects);
            return opRet;
        }

        ///<Summary>
        /// Get all the versions of the object from repository.
        ///</Summary>
        public ISPOperationResult ShowVersions()
        {
            // Lists every version of a document as a shallow clone of this object that carries its
            // own SPVersion. A null service result gives SUCCESS with no objects.
            SPObjects opObjects = null;
            SPError spErr = new SPError(SPS_ERROR.SUCCESS, String.Empty, String.Empty);
            SPOperationResult opRet;
            if (ObjectType == SP_OBJECT_TYPE.LIST || ObjectType == SP_OBJECT_TYPE.SITE || ObjectType == SP_OBJECT_TYPE.FOLDER)
            {
                spErr.ErrorCode = SPS_ERROR.INVALID_OPERATION;
                opRet = new SPOperationResult(spErr, opObjects);
                return opRet;
            }

            SPWebUrl webUrl = Repository.GetWebUrlForUrl(GetObjServerSideUrl());
            if (webUrl == null)
            {
                spErr.ErrorCode = SPS_ERROR.INVALID_PARAMETERS;
                opRet = new SPOperationResult(spErr, opObjects);
                return opRet;
            }
            try
            {
                XmlNode node = this.Repository._versionsRepository.GetVersions(webUrl.SiteUrl, new NetworkCredential(Repository.UserName, Repository.Password, Repository.Domain), webUrl.FileUrl);
                if (node != null)
                {
                    ArrayList arrVersions = new ArrayList();
                    XmlDocument xmlDoc = new XmlDocument();
                    xmlDoc.LoadXml(node.OuterXml);
                    XmlNamespaceManager nsResult = new XmlNamespaceManager(xmlDoc.NameTable);
                    nsResult.AddNamespace("sp", "http://schemas.microsoft.com/sharepoint/soap/");
                    
                    XmlNodeList results = xmlDoc.SelectNodes("/sp:results/sp:result", nsResult);
                    foreach (XmlNode result in results)  
                    {
                        string tempVersion = result.Attributes["version"].Value;
                        // The clones share CustomAttributes and the dependent set with this
                        // object; only the SPVersion is new for each clone.
                        SPObject temp = this.Clone();
                        temp.m_objSPVersion = new SPVersion();

                        // The entry prefixed with @ is the current version. The others are marked
                        // not latest and not checked out.
                        if (tempVersion.IndexOf("@") == 0)
                        {
                            temp.m_bIsLatestVersion = true;
                            temp.m_objSPVersion.CurrentVersion = tempVersion.Substring(1);
                        }
                        else
                        {
                            temp.IsCheckedOut  = false;
                            temp.m_bIsLatestVersion = false;
                            temp.m_objSPVersion.CurrentVersion = tempVersion;
                        }
                        temp.m_objSPVersion.Url = result.Attributes["url"].Value;
                        temp.m_objSPVersion.ModifiedBy = result.Attributes["createdBy"].Value;
                        temp.m_objSPVersion.Comment = result.Attributes["comments"].Value;
                        temp.m_objSPVersion.Modified = result.Attributes["created"].Value;
                        temp.m_objSPVersion.Size = result.Attributes["size"].Value;

                        arrVersions.Add(temp);
                    }
                    opObjects = new SPObjects(arrVersions);
                }
            }
            catch (SoapException ex)
            {
                spErr.SP_Description = ex.Detail.InnerText;
                spErr.ErrorCode = SPS_ERROR.FAILURE;
                SPUtility.AddSoapExceptionToLogFile(Repository, ex);
            }
            catch (Exception ex)
            {
                spErr.SP_Description = ex.Message;
                spErr.ErrorCode = SPS_ERROR.FAILURE;
                SPUtility.AddExceptionToLogFile(Repository, ex);
            }

            opRet = new SPOperationResult(spErr, opObjects);
            return opRet;
        }

        /// <summary>
        /// Returns SUCCESS with no objects and does no other work.
        /// </summary>
        public ISPOperationResult GetProperties()
        {
            ISPError spErr = new SPError(SPS_ERROR.SUCCESS, "", "");
            SPObjects opObjects = null;
            return new SPOperationResult(spErr, opObjects);
        }

        ///<Summary>
        /// Refresh current object's attributes.
        ///</Summary>
        public bool Refresh()
        {
            // Failure behavior differs by kind: sites return false, lists, folders and documents
            // throw, and unknown kinds return false.
            bool ret = false;
            switch (this.ObjectType)
            {
                case SP_OBJECT_TYPE.SITE:
                    ret = RefreshSite();
                    break;
                case SP_OBJECT_TYPE.LIST:
                    ret = RefreshList();
                    break;
                case SP_OBJECT_TYPE.FOLDER:
                case SP_OBJECT_TYPE.SIMPLE_DOCUMENT:
                    ret = RefreshDocOrDir();
                    break;
            }
            return ret;
        }

        ///<Summary>
        /// Get the SPObjects whose parent is the current object.
        ///</Summary>
        public ISPObjects GetChildrenObjects()
        {
            // Documents have no children, so null is returned for them and for unknown kinds.
            SPObjects childrenObjs = null;
            switch (ObjectType)
            {
                case SP_OBJECT_TYPE.LIST:
                {
                    childrenObjs = GetListObjects();
                    break;
                }
                case SP_OBJECT_TYPE.FOLDER:
                {
                    childrenObjs = GetFolderObjects();
                    break;
                }
                case SP_OBJECT_TYPE.SITE:
                {
                    childrenObjs = GetSiteObjects();
                    break;
                }
                case SP_OBJECT_TYPE.SIMPLE_DOCUMENT:
                default:
                    break;
            }
            return childrenObjs;
        }

        /// <summary>
        /// Depth-first walk of the server-side dependency lists that SPDepFileUtil reads. Each
        /// entry is a server-relative name: it is converted to a Windows path, resolved against the
        /// parent's local path and mapped back to a server URL, which becomes the visited key. Keys
        /// already present are skipped, which stops cycles.
        /// </summary>
        private void GetAllDependents(string localPathName, string serverPathName, ref Dictionary<string, int> dependentsDictionary)
        {
            string serverFileName = String.Empty;
            SPDepFileUtil depFileListService = new SPDepFileUtil(Repository, serverPathName, m_DownloadDependents);
            while (String.IsNullOrEmpty((serverFileName = depFileListService.GetNextFileName())) == false)
            {
                string relPath = SPUtility.ServerRelPathToWinRelPath(serverFileName);                                
                string absLocalPath   = SPUtility.GetAbsoluteFileName(localPathName, relPath);
                string absServerPath  = this.ServerPathForDepFile(absLocalPath);
                if (dependentsDictionary.ContainsKey(absServerPath))
                {                    
                    continue;
                }
                else
                {                    
                    dependentsDictionary.Add(absServerPath, 0);
                    GetAllDependents(absLocalPath, absServerPath, ref dependentsDictionary);
                }
            }
        }

        ///<Summary>
        /// Get all the dependents of this object.
        ///</Summary>
        public ISPOperationResult ShowDependents()
        {
            // Only documents have dependents. Unlike Download, the visited dictionary starts empty
            // here, so the root is removed afterwards if a cycle led back to it.
            Dictionary<string, int> dependentsDictionary = new Dictionary<string, int>();
            ArrayList opDependentsList = new ArrayList();
            SPObjects opObjects        = null;
            SPError spErr = new SPError(SPS_ERROR.SUCCESS, String.Empty, String.Empty);
            SPOperationResult opRet;
            if (ObjectType == SP_OBJECT_TYPE.LIST || ObjectType == SP_OBJECT_TYPE.SITE ||
                ObjectType == SP_OBJECT_TYPE.FOLDER)
            {
                spErr.ErrorCode = SPS_ERROR.INVALID_OPERATION;
                opRet  = new SPOperationResult(spErr, opObjects);
                return opRet;
            }
            
            this.GetAllDependents(this.GetObjLocalPath(), this.GetObjServerSideUrl(), ref dependentsDictionary);

            if (dependentsDictionary.ContainsKey(GetObjServerSideUrl()))
            {
                dependentsDictionary.Remove(GetObjServerSideUrl());
            }
                        
            foreach (KeyValuePair<string, int> keyValuePair in dependentsDictionary)
            {
                // Each URL is turned into an object by a repository lookup, and URLs that no
                // longer resolve are left out.
                ISPObject Obj = Repository.GetObjectOnRepPath(keyValuePair.Key);
                if (Obj != null)
                {
                    opDependentsList.Add(Obj);
                }
            }
            opObjects = new SPObjects(opDependentsList);
            opRet     = new SPOperationResult(spErr, opObjects);
            return opRet;
        }
        
        /// <summary>
        /// Turns the visited server URLs into objects for the operation result. Unlike
        /// ShowDependents, a failed lookup adds a null entry. An empty dictionary gives null rather
        /// than an empty collection.
        /// </summary>
        private SPObjects AddOpResultObjects(Dictionary<string, int> resultObjDict)
        {
            SPObjects opObjects = null;
            ArrayList opResultList = new ArrayList();
            foreach (KeyValuePair<string, int> keyValuePair in resultObjDict)
            {
                ISPObject Obj = Repository.GetObjectOnRepPath(keyValuePair.Key);
                opResultList.Add(Obj);
            }
            if (opResultList.Count > 0)
            {
                opObjects = new SPObjects(opResultList);
            }
            return opObjects;
        }

        /// <summary>
        /// Checkin current object to SP server.
        /// </summary>
        /// <param name="SPCheckInParam">ISPCheckInParam</param>
        /// <returns></returns>
        public ISPOperationResult Checkin(ISPCheckInParam SPCheckInParam)
        {
            // Uploads the local file, checks in its dependents, then checks in the file itself.
            SPObjects opObjects = null;
            bool    bRet   = false;
            string  result = String.Empty;
            SPError spErr = new SPError(SPS_ERROR.SUCCESS, String.Empty, String.Empty);
            SPOperationResult opRet;
            if (ObjectType == SP_OBJECT_TYPE.LIST || ObjectType == SP_OBJECT_TYPE.SITE ||
                ObjectType == SP_OBJECT_TYPE.FOLDER)
            {
                spErr.ErrorCode = SPS_ERROR.INVALID_OPERATION;
                opRet = new SPOperationResult(spErr, opObjects);
                return opRet;
            }

            // Only the local flag is tested; the server is not asked.
            if (IsCheckedOut == false)
            {
                spErr.ErrorCode = SPS_ERROR.OBJECT_NOT_CHECKEDOUT;
                opRet = new SPOperationResult(spErr, opObjects);
                return opRet;
            }

            try
            {
                string localFileName  = GetObjLocalPath();
                string serverFileName = GetObjServerSideUrl();
                
                // The content is uploaded before the check-in. If the upload fails, nothing is
                // checked in and FAILURE is returned.
                bRet = UploadToRepository(localFileName, serverFileName, null);
                if (bRet)
                {
                    // Seeded with the root so that a dependent referring back to it is not
                    // processed a second time.
                    Dictionary<string, int> dict = new Dictionary<string, int>();
                    dict.Add(serverFileName, 0);

                    // Dependents are handled only when a local dependency file exists beside the
                    // file.
                    if (File.Exists(localFileName + SPConstants.DepFileExtn))
                    {
                        result += CheckInDependentFiles(localFileName, serverFileName, SPCheckInParam, ref spErr, ref dict);
                    }

                    // With no parameter the MinorVersion constant is used and the comment stays
                    // empty.
                    string version  = SPConstants.MinorVersion;
                    string comments = String.Empty;
                    if (SPCheckInParam != null)
                    {
                        switch (SPCheckInParam.Versioning_Strategy)
                        {
                            case SP_VERSIONING_STRATEGY.NO_VERSION:
                                version = SPConstants.SameVersion;
                                break;
                            case SP_VERSIONING_STRATEGY.NEXT_MINOR:
                                version = SPConstants.MinorVersion;
                                break;
                            case SP_VERSIONING_STRATEGY.NEXT_MAJOR:
                                version = SPConstants.MajorVersion;
                                break;
                        }
                        comments = SPCheckInParam.Comment;                        
                    }

                    bRet = Repository._listsRepository.CheckInFile(Repository.SPHost, 
                                                    new NetworkCredential(Repository.UserName, Repository.Password, Repository.Domain), serverFileName, comments, version);
                    // On success the local version label is moved to the next major or minor label
                    // that Version predicts. NO_VERSION, or no parameter, leaves it unchanged.
                    // Reading Version can first load it from the server.
                    if (bRet)
                    {
                        this.IsCheckedOut = false;
                        //update new version
                        if (SPCheckInParam != null && SPCheckInParam.Versioning_Strategy == SP_VERSIONING_STRATEGY.NEXT_MAJOR)
                        {
                            this.Version.CurrentVersion = this.Version.NextMajorVersion;
                        }
                        else if (SPCheckInParam != null && SPCheckInParam.Versioning_Strategy == SP_VERSIONING_STRATEGY.NEXT_MINOR)
                        {
                            this.Version.CurrentVersion = this.Version.NextMinorVersion;
                        }
                    }
                    else
                    {
                        spErr.ErrorCode = SPS_ERROR.FAILURE;
                    }
                    // Under DitaExchangeConnection every file touched, including the root, is
                    // returned as a result object.
                    if (Repository.SPPreference.DitaExchangeConnection)
                    {
                        opObjects = this.AddOpResultObjects(dict);
                    }
                }
                else
                {
                    spErr.ErrorCode = SPS_ERROR.FAILURE;
                }
            }
            catch (SoapException ex)
            {
                spErr.SP_Description = ex.Detail.InnerText;
                spErr.ErrorCode      = SPS_ERROR.FAILURE;
                SPUtility.AddExceptionToLogFile(Repository, ex);
            }
            catch (Exception ex)
            {                
                spErr.SP_Description = ex.Message;
                spErr.ErrorCode      = SPS_ERROR.FAILURE;
                SPUtility.AddExceptionToLogFile(Repository, ex);
            }
            opRet = new SPOperationResult(spErr, opObjects);
            return opRet;
        }

        /// <summary>
        /// Check out a simple document/image file from SP server.
        /// </summary>
        /// <param name="SPCheckoutParam">ISPCheckOutParam</param>
        /// <returns></returns>
        public ISPOperationResult Checkout(ISPCheckOutParam SPCheckoutParam)
        {                    
            // Checks out a document, downloads it and, if asked, its dependents.
            SPObjects opObjects = null;
            string  result = String.Empty;
            SPError spErr = new SPError(SPS_ERROR.SUCCESS, string.Empty, string.Empty);
            SPOperationResult opRet;

            if (ObjectType == SP_OBJECT_TYPE.LIST || ObjectType == SP_OBJECT_TYPE.SITE ||
                ObjectType == SP_OBJECT_TYPE.FOLDER)
            {
                spErr.ErrorCode = SPS_ERROR.INVALID_OPERATION;
                opRet = new SPOperationResult(spErr, opObjects);
                return opRet;
            }

            // A checkout already known locally is refused before any server call.
            if (IsCheckedOut == true)
            {
                spErr.ErrorCode = SPS_ERROR.OBJECT_ALREADY_CHECKEDOUT;
                opRet = new SPOperationResult(spErr, opObjects);
                return opRet;
            }
            // dict collects the server URLs touched, so that result objects can be built and
            // dependent cycles stopped.
            Dictionary<string, int> dict = new Dictionary<string, int>();
            try
            {
                string localFileName  = GetObjLocalPath();
                string serverFileName = GetObjServerSideUrl();

                //Get the object from the repository
                ISPObject objCurrentObj = Repository.GetObjectOnRepPath(serverFileName);
                // When the server already reports a checkout, only the local state is updated and
                // no checkout is requested; another user's checkout is reported.
                if (objCurrentObj != null && objCurrentObj.IsCheckedOut)
                {
                    //Object already checked out                 
                    this.IsCheckedOut      = true;
                    // Copies the holder from the server. If it is this user the call counts as
                    // success; otherwise the result is OBJECT_ALREADY_CHECKEDOUT. Nothing is
                    // downloaded in this branch.
                    this.CheckOutByMe      = objCurrentObj.CheckOutByMe;
                    this.Checked_Out_By    = objCurrentObj.Checked_Out_By;
                    if (!objCurrentObj.CheckOutByMe)
                    {
                        spErr.ErrorCode = SPS_ERROR.OBJECT_ALREADY_CHECKEDOUT;
                    }
                }
                else
                {
                    // A new checkout marks the object as held by the current user before the
                    // download.
                    if (Repository._listsRepository.CheckOutFile(Repository.SPHost, new NetworkCredential(Repository.UserName, Repository.Password, Repository.Domain), serverFileName, "true", null))
                    {
                        this.IsCheckedOut    = true;
                        this.CheckOutByMe    = true;
                        this.Checked_Out_By  = Repository.UserDisplayName;
                    
                        string version       = String.Empty;
                        // Both branches address the same URL. Only an object that is not the
                        // latest version passes its version label, read through Version, which can
                        // call the server. An empty label downloads the current content.
                        if (this.IsLatestVersion)
                        {
                            serverFileName = GetObjServerSideUrl();
                        }
                        else
                        {
                            serverFileName = GetObjServerSideUrl();                        
                            if(this.Version != null)
                            {
                                version = this.Version.CurrentVersion;
                            }
                        }

                        // A download that returns false undoes the checkout on the server and
                        // clears the flags, while Checked_Out_By keeps the name set above. An
                        // exception goes to the catch blocks instead, which clear only
                        // IsCheckedOut.
                        if(DownloadFromRepository(localFileName, serverFileName, true, version) == false)
                        {
                            IsCheckedOut       = false;
                            CheckOutByMe       = false;
                            Repository._listsRepository.UndoCheckOut(Repository.SPHost, new NetworkCredential(Repository.UserName, Repository.Password, Repository.Domain), serverFileName);
                        }
                        // The root is recorded in dict even after a rollback.
                        dict.Add(serverFileName, 0);

                        // Dependents are walked only while the root is still checked out and the
                        // caller asked for them.
                        if (this.IsCheckedOut && SPCheckoutParam != null && SPCheckoutParam.CheckOutDependents)
                        {
                            CheckOutDependentFiles(localFileName, serverFileName, SPCheckoutParam, ref spErr, ref dict);
                            this.CheckOutDependents = true;
                        }
                    }
                }
                if (Repository.SPPreference.DitaExchangeConnection)
                {
                    opObjects = this.AddOpResultObjects(dict);
                }
            }
            catch (SoapException ex)
            {
                this.IsCheckedOut = false;
                spErr.SP_Description = ex.Detail.InnerText;
                spErr.ErrorCode     = SPS_ERROR.FAILURE;
                SPUtility.AddExceptionToLogFile(Repository, ex);
            }
            catch (Exception ex)
            {
                this.IsCheckedOut = false;
                spErr.SP_Description = ex.Message;
                spErr.ErrorCode     = SPS_ERROR.FAILURE;
                SPUtility.AddExceptionToLogFile(Repository, ex);
            }
            opRet = new SPOperationResult(spErr, opObjects);
            return opRet;
        }

        /// <summary>
        /// Cancel current's checkout status.
        /// </summary>
        /// <returns></returns>
        public ISPOperationResult CancelCheckOut()
        {
            // Undoes this document's checkout, and then the checkouts of its dependents that this
            // user holds.
            SPObjects opObjects = null;
            string  result = String.Empty;
            SPError spErr = new SPError(SPS_ERROR.SUCCESS, "", "");
            SPOperationResult opRet;
            if (ObjectType == SP_OBJECT_TYPE.LIST || ObjectType == SP_OBJECT_TYPE.SITE ||
               ObjectType == SP_OBJECT_TYPE.FOLDER)
            {
                spErr.ErrorCode = SPS_ERROR.INVALID_OPERATION;
                opRet = new SPOperationResult(spErr, opObjects);
                return opRet;
            }

            if (IsCheckedOut == false)
            {
                spErr.ErrorCode = SPS_ERROR.OBJECT_NOT_CHECKEDOUT;
                opRet = new SPOperationResult(spErr, opObjects);
                return opRet;
            }
            Dictionary<string, int> dict;            
            try
            {
                dict = new Dictionary<string, int>();
                string localFileName  = GetObjLocalPath();
                string serverFileName = GetObjServerSideUrl();
                dict.Add(serverFileName, 0);
                // When UndoCheckOut returns false nothing changes locally, and the result is still
                // SUCCESS.
                if(Repository._listsRepository.UndoCheckOut(Repository.SPHost, new NetworkCredential(Repository.UserName, Repository.Password, Repository.Domain), serverFileName) == true)
                {
                    IsCheckedOut       = false;
                    CheckOutByMe       = false;
                    Checked_Out_By     = String.Empty;

                    // Dependents are handled only when a local dependency file exists.
                    if(File.Exists(localFileName + SPConstants.DepFileExtn))
                    {
                        CancelCheckoutDependentFiles(localFileName, serverFileName, ref spErr, ref dict);                        
                    }
                }

                if (Repository.SPPreference.DitaExchangeConnection)
                {
                    opObjects = this.AddOpResultObjects(dict);
                }
            }
            catch (SoapException ex)
            {                
                // Errors go into FM_Description here, whereas Checkin and Checkout use
                // SP_Description.
                spErr.FM_Description = ex.Detail.InnerText;
                spErr.ErrorCode      = SPS_ERROR.FAILURE;
                SPUtility.AddExceptionToLogFile(Repository, ex);
            }
            catch (Exception ex)
            {
                spErr.FM_Description = ex.Message;
                spErr.ErrorCode      = SPS_ERROR.FAILURE;
                SPUtility.AddExceptionToLogFile(Repository, ex);
            }
            opRet = new SPOperationResult(spErr, opObjects);
            return opRet;
        }

        /// <summary>
        /// Search list items with restrictions, with DOCUMENT or IMAGE as ListType
        /// </summary>
        /// <param name="listId"></param>
        /// <param name="listType"></param>
        /// <param name="SPSearchParam"></param>
        /// <param name="searchError"></param>
        /// <returns></returns>
        private ArrayList GetListSearchObjects(string listId, string listType, ISPSearchParam SPSearchParam, ref ISPError searchError, string siteUrl)
        {
            // Searches one library for items that match the search expression, translated for that
            // library's type.
            string cond       = String.Empty;
            string query      = String.Empty;
            string queryOption = String.Empty;

            // find if there is refine expression
            ArrayList fileList = null;
            SPSimpleExpressionValue spVal = this.BuildExpressionSet(SPSearchParam.RootExpression, listType);
            if (spVal != null)
            {
                cond = spVal.Value;
            }

            // An expression that builds no condition is reported as INVALID_PARAMETERS, which
            // GetSiteSearchObjects treats as a signal to stop.
            if (String.IsNullOrEmpty(cond))
            {
                searchError.ErrorCode = SPS_ERROR.INVALID_PARAMETERS;
                return fileList;
            }

            // If this object's own ListType is unknown, it is looked up from listId and this Url
            // and stored on this object. An empty listId returns null without an error.
            if (this.ListType == null)
            {
                if (String.IsNullOrEmpty(listId))
                {
                    return null;
                }
                this.ListType = SPUtility.GetListType(this.Repository, listId, this.Url);                
            }

            query           = "<Query><Where>" + cond + "</Where></Query>";
            queryOption     = "<ViewAttributes Scope='Recursive'/>";
 
            try
            {
                // Service failures set FAILURE and are logged; the results gathered so far are
                // still returned.
                GetListObjectsForSetting(listId, listType, query, queryOption, out fileList, siteUrl);
            }
            catch (SoapException ex)
            {
                searchError.ErrorCode       = SPS_ERROR.FAILURE;
                searchError.FM_Description  = ex.Detail.InnerText;
                SPUtility.AddExceptionToLogFile(Repository, ex);
            }
            catch (Exception ex)
            {
                searchError.ErrorCode       = SPS_ERROR.FAILURE;
                searchError.FM_Description  = ex.Message;
                SPUtility.AddExceptionToLogFile(Repository, ex);
            }

            return fileList;
        }

        /// <summary>
        /// Get all site objs with specific search
        /// </summary>
        /// <param name="siteName"></param>
        /// <param name="SPSearchParam"></param>
        /// <param name="searchError"></param>
        /// <returns></returns>
        private ArrayList GetSiteSearchObjects(string siteName, ISPSearchParam SPSearchParam, ref ISPError searchError)
        {
            // Searches a site tree, each sub-web recursively and then this web's libraries. The
            // results are joined in that order.
            ArrayList objList = new ArrayList();

            try
            {
                XmlNode node = Repository._webRepository.GetWebCollection(siteName,
                                                                          new NetworkCredential(Repository.UserName, 
                                                                                                Repository.Password, 
                                                                                                Repository.Domain));
                XmlNodeList nodeList = node.ChildNodes;
                for (int nodeCount = 0; nodeCount < nodeList.Count; nodeCount++)
                {
                    ArrayList objTempList = null;

                    string strSiteName = nodeList[nodeCount].Attributes["Url"].Value;
                    objTempList        = GetSiteSearchObjects(strSiteName, SPSearchParam, ref searchError);
                    // INVALID_PARAMETERS means the expression cannot be built, so the walk stops.
                    // FAILURE from one part does not stop it but stays in searchError.
                    if (searchError.ErrorCode == SPS_ERROR.INVALID_PARAMETERS)
                    {
                        break;
                    }
                    if (objTempList != null)
                    {
                        objList.AddRange(objTempList);
                    }
                }
            }
            catch (SoapException ex)
            {
                searchError.ErrorCode      = SPS_ERROR.FAILURE;
                searchError.FM_Description = ex.Detail.InnerText;
                SPUtility.AddExceptionToLogFile(Repository, ex);
            }
            catch (Exception ex)
            {
                searchError.ErrorCode      = SPS_ERROR.FAILURE;
                searchError.FM_Description = ex.Message;
                SPUtility.AddExceptionToLogFile(Repository, ex);
            }

            // After the sub-web walk, the stop signal also skips this web's own lists.
            if (searchError.ErrorCode == SPS_ERROR.INVALID_PARAMETERS)
            {
                return objList;
            }
            try
            {
                _sList[] lists;
                Repository._siteDataRepository.GetListCollection(siteName, 
                                        new NetworkCredential(Repository.UserName, 
                                                              Repository.Password, 
                                                              Repository.Domain), out lists);
                foreach (_sList list in lists)
                {
                    if (!String.IsNullOrEmpty(SPUtility.GetLibraryBaseTemplateType(list.BaseTemplate, Repository.SPPreference.DitaExchangeConnection)))
                    {
                        ArrayList objTempList = null;
                        objTempList = GetListSearchObjects(list.InternalName, list.BaseTemplate, SPSearchParam, ref searchError, siteName);
                        
                        if (searchError.ErrorCode == SPS_ERROR.INVALID_PARAMETERS)
                        {
                            break;
                        }
                        if (objTempList != null)
                        {
                            objList.AddRange(objTempList);
                        }
                    }
                }
            }
            catch (SoapException ex)
            {
                searchError.ErrorCode      = SPS_ERROR.FAILURE;
                searchError.FM_Description = ex.Detail.InnerText;
                SPUtility.AddExceptionToLogFile(Repository, ex);
            }
            catch (Exception ex)
            {
                searchError.ErrorCode      = SPS_ERROR.FAILURE;
                searchError.FM_Description = ex.Message;
                SPUtility.AddExceptionToLogFile(Repository, ex);
            }
            return objList;
        }

        /// <summary>
        /// Search list items with restrictions
        /// </summary>
        /// <param name="SPSearchParam"></param>
        /// <returns></returns>
        public ISPOperationResult Search(ISPSearchParam SPSearchParam)
        {
            // Sites search their whole tree; lists, folders and documents query their list once. A
            // null parameter or a null root expression gives INVALID_PARAMETERS.
            SPOperationResult opRet = null;
            ISPError searchError    = new SPError(SPS_ERROR.SUCCESS, String.Empty, String.Empty);
            if (SPSearchParam == null || SPSearchParam.RootExpression == null)
            {
                searchError.ErrorCode = SPS_ERROR.INVALID_PARAMETERS;
                opRet = new SPOperationResult(searchError, null);
                return opRet;
            }

            SPObjects opObjects = null;
            ArrayList fileList  = null;
            
            //first determine the root category
            if (this.ObjectType == SP_OBJECT_TYPE.SITE)
            {
                fileList = GetSiteSearchObjects(this.Id, SPSearchParam, ref searchError);
                // An expression that built no condition ends a site search as SUCCESS, returning
                // whatever was found.
                if (searchError.ErrorCode == SPS_ERROR.INVALID_PARAMETERS)
                {
                    searchError.ErrorCode = SPS_ERROR.SUCCESS;
                }
            }
            else
            {
                string folder    = String.Empty;
                string cond      = String.Empty;
                string query     = String.Empty;
                string queryOption = String.Empty;

                // find if there is refine expression
                SPSimpleExpressionValue spVal = this.BuildExpressionSet(SPSearchParam.RootExpression, m_strListType);
                if (spVal != null)
                {
                    cond = spVal.Value;
                }
                
                // Folders limit the search to their Url and documents to the folder that holds
                // them. Path.GetDirectoryName also turns the separators into backslashes, so
                // Docs/Sub/a.fm becomes Docs\Sub.
                if (this.ObjectType == SP_OBJECT_TYPE.FOLDER)
                {
                    folder = "<Folder>/" + this.Url + "</Folder>";
                }
                else if (this.ObjectType == SP_OBJECT_TYPE.SIMPLE_DOCUMENT)
                {
                    folder = "<Folder>/" + System.IO.Path.GetDirectoryName(this.Url) + "</Folder>";
                }

                // With no condition no query is made, and the result is SUCCESS with no objects.
                if (!string.IsNullOrEmpty(cond))
                {
                    query           = "<Query><Where>" + cond + "</Where></Query>";
                    queryOption     = folder + "<ViewAttributes Scope='Recursive'/>";
                    try
                    {
                        string compId = string.Empty;
                        // A list queries itself; folders and documents query their containing
                        // list.
                        if (this.ObjectType == SP_OBJECT_TYPE.LIST)
                        {
                            compId = this.Id;
                        }
                        else
                        {
                            compId = this.ParentId;
                        }
                        GetListObjectsForSetting(compId, m_strListType, query, queryOption, out fileList);
                    }
                    catch (SoapException ex)
                    {
                        searchError.ErrorCode      = SPS_ERROR.FAILURE;
                        searchError.FM_Description = ex.Detail.InnerText;
                        SPUtility.AddExceptionToLogFile(Repository, ex);
                    }
                    catch (Exception ex)
                    {
                        searchError.ErrorCode      = SPS_ERROR.FAILURE;
                        searchError.FM_Description = ex.Message;
                        SPUtility.AddExceptionToLogFile(Repository, ex);
                    }
                }
            }

            if (fileList != null)
            {
                opObjects = new SPObjects(fileList);
            }
            return new SPOperationResult(searchError, opObjects);
        }

        /// <summary>
        /// Download the whole directory/Document from server.
        /// </summary>
        /// <param name="SPDownloadParam"></param>
        /// <returns></returns>
        public ISPError Download(ISPDownloadParam SPDownloadParam)
        {
            // Downloads the document and, if asked, its dependents. A null parameter gives
            // FAILURE.
            SPError downloadErr = new SPError(SPS_ERROR.SUCCESS, String.Empty, String.Empty);
            if (SPDownloadParam == null)
            {
                downloadErr.ErrorCode = SPS_ERROR.FAILURE;
                return downloadErr;
            }

            string localFileName  = GetObjLocalPath();
            string serverFileName = GetObjServerSideUrl();
            bool   ret            = true;
            string version        = String.Empty;
            // Makes sure the local directory exists before anything is written.
            this.UpdateLocalDiskInfo();
            
            //Download the root document first
            if (SPDownloadParam.DownloadRoot)
            {
                //Check whether the doc is the latest version
                //if it is download the latest version
                if (this.IsLatestVersion)
                {
                    serverFileName = GetObjServerSideUrl();
                }
                else
                {
                    serverFileName = GetObjServerSideUrl();
                    if (this.Version != null)
                    {
                        // The version label for an object that is not the latest. It stays empty
                        // when no version is loaded, which downloads the current content.
                        version = this.Version.CurrentVersion.ToString();
                    }
                }
                try
                {
                    //check whether the root doc is checked out
                    if (this.IsCheckedOut)
                    {
                        // For a checked-out file, an existing local copy is kept and ret is set to
                        // false, which also skips the dependents below without reporting an error.
                        // A missing copy is downloaded and made read-only unless this user holds
                        // the checkout.
                        if (!File.Exists(localFileName))
                        {
                            ret = DownloadFromRepository(localFileName, serverFileName, true, version);
                        }
                        else
                        {
                            ret = false;
                        }
                        if (ret && !this.CheckOutByMe)
                        {
                            SPUtility.SetFileAsReadOnly(localFileName);
                        }
                    }
                    else
                    {
                        // Not checked out: the local copy is replaced and made read-only, and a
                        // failed download gives FAILURE.
                        ret = DownloadFromRepository(localFileName, serverFileName, true, version);
                        if (ret == true)
                        {
                            SPUtility.SetFileAsReadOnly(localFileName);
                        }
                        else
                        {
                            downloadErr.ErrorCode = SPS_ERROR.FAILURE;
                        }
                    }
                }
                catch (SoapException ex)
                {
                    ret                        = false;
                    downloadErr.ErrorCode      = SPS_ERROR.FAILURE;
                    downloadErr.FM_Description = ex.Detail.InnerText;
                    SPUtility.AddExceptionToLogFile(Repository, ex);
                }
                catch (Exception ex)
                {
                    ret                        = false;
                    downloadErr.ErrorCode      = SPS_ERROR.FAILURE;
                    downloadErr.FM_Description = ex.Message;
                    SPUtility.AddExceptionToLogFile(Repository, ex);
                }
            }

            // Dependents are processed when the root step succeeded or was not requested.
            if (ret && SPDownloadParam.DownloadDependents)
            {
                bool downloadCountNotZero = false;
                Dictionary<string, int> dependentsDictionary = new Dictionary<string, int>();
                // Seeded with the root so that a dependency pointing back to it is not fetched
                // again.
                dependentsDictionary.Add(serverFileName, 0);

                // Under DitaExchangeConnection the root is made available locally and its links
                // are walked with GetSamePath. That changes no values but fills
                // m_DownloadDependents for the dependency walk.
                if (Repository.SPPreference.DitaExchangeConnection)
                {
                    if (!File.Exists(localFileName))
                    {
                        ret = DownloadFromRepository(localFileName, serverFileName, true, version);
                    }
                    this.TransformFileForDitaExchangePath(localFileName, serverFileName, false, this.GetSamePath);
                }

                ret = DownloadDependents(localFileName, serverFileName, ref dependentsDictionary, ref downloadErr, ref downloadCountNotZero);
                // When the root was requested, the error code is reset to SUCCESS and
                // FM_Description is cleared after the dependents. When only dependents were
                // requested, OBJECT_NOT_EXISTS is reported if none was downloaded; any other
                // dependent errors remain.
                if (SPDownloadParam.DownloadRoot)
                {
                    downloadErr.ErrorCode = SPS_ERROR.SUCCESS;
                    downloadErr.FM_Description = String.Empty;
                }
                else
                {
                    if (!downloadCountNotZero)
                    {
                        downloadErr.ErrorCode = SPS_ERROR.OBJECT_NOT_EXISTS;
                    }
                }
            }

            return downloadErr;
        }

        public ISPError OpenViewOnly()
        {
            // Fetches a read-only copy into the view-only area whatever the checkout state, then
            // fetches its dependents into the same area. Dependents are fetched even when the root
            // download failed.
            SPError downloadErr = new SPError(SPS_ERROR.SUCCESS, String.Empty, String.Empty);

            string localFileName = GetObjLocalViewOnlyPath();
            string serverFileName = GetObjServerSideUrl();
            bool ret = true;
            string version = String.Empty;

                //Check whether the doc is the latest version
                //if it is download the latest version
                if (this.IsLatestVersion)
                {
                    serverFileName = GetObjServerSideUrl();
                }
                else
                {
                    serverFileName = GetObjServerSideUrl();
                    if (this.Version != null)
                    {
                        version = this.Version.CurrentVersion.ToString();
                    }
                }
                try
                {                
                    // Check if the folder structure exists to download the files
                    if (!Directory.Exists(Path.GetDirectoryName(localFileName)))
                    {
                        // CreateDirectory also creates any missing parent directories.
                        Directory.CreateDirectory(Path.GetDirectoryName(localFileName));
                    }
                    ret = DownloadFromRepository(localFileName, serverFileName, true, version);
                    if (ret == true)
                    {
                        SPUtility.SetFileAsReadOnly(localFileName);
                    }
                    else
                    {
                        downloadErr.ErrorCode = SPS_ERROR.FAILURE;
                    }
                }
                catch (SoapException ex)
                {
                    ret = false;
                    downloadErr.ErrorCode = SPS_ERROR.FAILURE;
                    downloadErr.FM_Description = ex.Detail.InnerText;
                    SPUtility.AddExceptionToLogFile(Repository, ex);
                }
                catch (Exception ex)
                {
                    ret = false;
                    downloadErr.ErrorCode = SPS_ERROR.FAILURE;
                    downloadErr.FM_Description = ex.Message;
                    SPUtility.AddExceptionToLogFile(Repository, ex);
                }

                Dictionary<string, int> dependentsDictionary = new Dictionary<string, int>();
                // Seeded with the root so that a link back to it is skipped.
                dependentsDictionary.Add(serverFileName, 0);

                ret = DownloadViewOnlyDependents(localFileName, serverFileName, ref dependentsDictionary, ref downloadErr);

            return downloadErr;
        }

        /// <summary>
        /// Makes sure every folder on the path to serverFileName exists on the server, creating
        /// missing ones from the top down. folderList remembers the folders handled during the
        /// current upload, so later files skip them.
        /// </summary>
        private bool VerifyAndCreateServerLocation(string serverFileName, ref Dictionary<string, int> folderList)
        {
            string tempName = serverFileName;
            // After this call tempName is used as the parent folder of the file, and its trailing
            // slash is removed next.
            SPUtility.GetLeafNodeOfPath(ref tempName);
            string fixedFileDir = tempName;
            tempName = fixedFileDir.TrimEnd(new char[] { '/' });
            if (folderList.ContainsKey(tempName))
            {
                return true;
            }
            SPWebUrl webUrl = this.Repository.GetWebUrlForUrl(tempName);
            // An empty file part means the parent is a web root, which this method does not
            // handle. Returning false makes the caller record an error.
            if (String.IsNullOrEmpty(webUrl.FileUrl))
            {
                return false;
            }
            // Leaf names are pushed while the file part is used up from its end, so popping gives
            // them from the top. A file part Docs/A/B pushes B, A and Docs, and then creates Docs,
            // A and B in that order.
            Stack<string> webPartUrlStack = new Stack<string>();            
            while (!String.IsNullOrEmpty(webUrl.FileUrl))
            {
                string webComp = SPUtility.GetLeafNodeOfPath(ref webUrl.FileUrl);
                if (String.IsNullOrEmpty(webComp))
                {
                    break;
                }
                webPartUrlStack.Push(webComp);
            }
            while (webPartUrlStack.Count != 0)
            {
                string webPart = webPartUrlStack.Pop();
                string oldUrl  = webUrl.SiteUrl + "/" + webUrl.FileUrl.TrimEnd('/') + "/" + webPart;
                if (!folderList.ContainsKey(oldUrl))
                {
                    // A folder not yet in folderList is created, and a failure stops the walk with
                    // false.
                    if (!SPUtility.CreateFolder(Repository, webUrl, webPart))
                    {
                        return false;
                    }
                    folderList.Add(oldUrl, 0);
                }
                // Extends the current prefix so that the next folder is created inside this one.
                webUrl.FileUrl = webUrl.FileUrl + "/" + webPart;
            }
            return true;
        }

        /// <summary>
        /// Uploads one file found during a folder or dependency upload and recurses into its own
        /// dependents. Problems are added to errorList rather than thrown, so the caller can go on
        /// with other files.
        /// </summary>
        private void FinallyUploadFileToServer(string localAbsolutePathOfDep, string serverAbsolutePathOfDep,
                                                ref Dictionary<string, int> dependentsDictionary, ref List<string> errorList,
                                                ISPUploadParam SPUploadParam, ref Dictionary<string, int> folderList)
        {
            try
            {
                // The server URL is marked visited before any work, so a dependency chain that
                // leads back to this file stops here.
                if (dependentsDictionary.ContainsKey(serverAbsolutePathOfDep))
                {
                    return;
                }
                dependentsDictionary.Add(serverAbsolutePathOfDep, 0);
                ISPObject obtainedObj = Repository.GetObjectOnRepPath(serverAbsolutePathOfDep);
                // A dependency that is listed but missing on disk is reported.
                if (!File.Exists(localAbsolutePathOfDep))
                {
                    errorList.Add(localAbsolutePathOfDep);
                    return;
                }

                // A server copy checked out by anyone is reported, and it is neither uploaded nor
                // walked for dependents.
                if (obtainedObj != null && obtainedObj.IsCheckedOut)
                {
                    errorList.Add(localAbsolutePathOfDep);
                }
                else if (!Repository.SPPreference.VersionExistingObjectOnUpload && obtainedObj != null)
                {
                    errorList.Add(localAbsolutePathOfDep);
                    UploadDependents(localAbsolutePathOfDep, serverAbsolutePathOfDep, ref dependentsDictionary, ref errorList, SPUploadParam, ref folderList);
                }
                else if (obtainedObj != null && Repository.SPPreference.VersionExistingObjectOnUpload)
                {
                    // Existing file with versioning on: checkout, upload, dependents, then a
                    // check-in with the preferred strategy and an empty comment. If the checkout
                    // or the upload fails, the file is reported and UndoCheckoutWrapper is called.
                    bool depUpld = false;
                    bool canCheckout = CheckoutFileWrapper(serverAbsolutePathOfDep);
                    if (canCheckout == true)
                    {
                        depUpld = UploadToRepository(localAbsolutePathOfDep, serverAbsolutePathOfDep, null);
                    }
                    if (depUpld)
                    {
                        UploadDependents(localAbsolutePathOfDep, serverAbsolutePathOfDep, ref dependentsDictionary, ref errorList, SPUploadParam, ref folderList);
                        CheckinWrapper(serverAbsolutePathOfDep, String.Empty, Repository.SPPreference.VersionStrategyForExistingObjectOnUpload);
                    }
                    else
                    {
                        errorList.Add(localAbsolutePathOfDep);
                        UndoCheckoutWrapper(serverAbsolutePathOfDep);
                    }
                }
                else
                {
                    // New file: its folders are created, it is uploaded, and then it is checked
                    // out while its dependents are processed. It is then checked in as the next
                    // minor version with the dependent comment, or its checkout is undone when
                    // UploadDependents returns false. The uploaded content stays in both cases.
                    if (VerifyAndCreateServerLocation(serverAbsolutePathOfDep, ref folderList))
                    {
                        bool depUpld = UploadToRepository(localAbsolutePathOfDep, serverAbsolutePathOfDep, null);
                        if (depUpld == true)
                        {
                            CheckoutFileWrapper(serverAbsolutePathOfDep); /* Check out the file */
                            bool uplddep = UploadDependents(localAbsolutePathOfDep, serverAbsolutePathOfDep, ref dependentsDictionary, ref errorList, SPUploadParam, ref folderList);
                            if (uplddep)
                            {
                                CheckinWrapper(serverAbsolutePathOfDep, SPUploadParam.UploadDependentComment, SP_VERSIONING_STRATEGY.NEXT_MINOR);
                            }
                            else
                            {
                                UndoCheckoutWrapper(serverAbsolutePathOfDep);
                            }
                        }
                        else
                        {
                            errorList.Add(localAbsolutePathOfDep);
                        }
                    }
                    else
                    {
                        errorList.Add(localAbsolutePathOfDep);
                    }
                }
            }
            catch (SoapException ex)
            {
                // Exceptions are recorded against the local path and logged; nothing is rethrown.
                errorList.Add(localAbsolutePathOfDep);
                SPUtility.AddExceptionToLogFile(Repository, ex);
            }
            catch (Exception ex)
            {
                errorList.Add(localAbsolutePathOfDep);
                SPUtility.AddExceptionToLogFile(Repository, ex);
            }
        }

        /// <summary>
        /// Uploads the dependents named in the parent's local dependency file, writes the
        /// dependency list to the server and deletes the local file. Returns false at once when
        /// there is no local dependency file; otherwise the result is that of WriteDepFileToServer.
        /// </summary>
        private bool UploadDependents(string localFilePathParent, string serverFilePathParent, ref Dictionary<string, int> dependentsDictionary, ref List<string> errorList, ISPUploadParam SPUploadParam, ref Dictionary<string, int> folderList)
        {
            string depFilePath = SPUtility.GetDependencyFileName(localFilePathParent);
            if (!File.Exists(depFilePath))
            {
                return false;
            }

            bool finalRes = false;
            SPLocalDependencyReader localDependencyReader = new SPLocalDependencyReader(depFilePath);
            String localFileName = String.Empty;
            while((String.IsNullOrEmpty(localFileName = localDependencyReader.GetNextFileName())) == false)
            {
                // The source path is resolved against where the parent actually sits on disk,
                // while the server URL comes from the parent's mirror location under the
                // repository root. A file uploaded from elsewhere therefore still maps its
                // dependents under its target folder.
                string absLocalPath    = SPUtility.GetAbsoluteFileName(localFilePathParent, localFileName);
                string localLocationOfServerFile = GetLocalPathOfServerFile(serverFilePathParent);
                    string absLocalPathOfServerFile = SPUtility.GetAbsoluteFileName(localLocationOfServerFile, localFileName);
                    string absServerPath = ServerPathForDepFile(absLocalPathOfServerFile);
                    
                    // An entry that maps outside the repository root is removed from the list and
                    // reported.
                    if (String.IsNullOrEmpty(absServerPath))
                    {
                        localDependencyReader.DeleteCurrentFileFromDepList();
                        errorList.Add(absLocalPath);
                        continue;
                    }
                    // A dependency on the parent itself is removed from the list.
                    if (String.Compare(serverFilePathParent, absServerPath) == 0)
                    {
                        localDependencyReader.DeleteCurrentFileFromDepList();
                        continue;
                    }
                    finalRes = true;
                    FinallyUploadFileToServer(absLocalPath, absServerPath, ref dependentsDictionary, ref errorList, SPUploadParam, ref folderList);
            }

            // WriteDepFileToServer is called on the reader whose entries were removed above. Its
            // result replaces finalRes, and then the local dependency file is deleted.
            finalRes = localDependencyReader.WriteDepFileToServer(Repository, serverFilePathParent, false);
            if (File.Exists(depFilePath))
            {
                SPUtility.DeleteLocalFile(depFilePath);
            }

            return finalRes;
        }

        /// <summary>
        /// Upload the object to repository.
        /// </summary>
        /// <param name="SPUploadParam"></param>
        /// <returns></returns>
        public ISPError Upload(ISPUploadParam SPUploadParam)
        {            
            // A null parameter returns null rather than an error object.
            if (SPUploadParam == null)
            {
                return null;
            }
            bool bRet                      = false;
            bool hasCheckoutObj       = false;
            SPError spErr                  = new SPError(SPS_ERROR.SUCCESS, string.Empty, string.Empty);

            List<string>            errorList        = new List<string>();
            Dictionary<string, int> resultObjectsList = new Dictionary<string, int>();
            string filePath = SPUploadParam.FilePath;
            string bareFileName     = Path.GetFileName(filePath);
            // This object is the destination, and the file goes directly inside it under its own
            // file name.
            string serverFileName   = GetObjServerSideUrl() + "/" + bareFileName;
            Dictionary<string, int> folderList = new Dictionary<string, int>();
            try
            {
                if (SPUploadParam.IsFolderPath)
                {
                    List<String> fileList = new List<String>();
                    // If FilePath ends with a separator, Path.GetFileName returns an empty name
                    // and serverFileName ends with a slash, which is removed here.
                    serverFileName = serverFileName.TrimEnd('/');
                    SPUtility.GetAllValidFilesRecursively(SPUploadParam.FilePath, ref fileList);
                    // An empty folder is reported as OBJECT_OPERATION_NOT_PERMITTED, and the loops
                    // below then do nothing.
                    if (fileList.Count == 0)
                    {
                        spErr.ErrorCode = SPS_ERROR.OBJECT_OPERATION_NOT_PERMITTED;
                    }
                    for (int index = 0; index < fileList.Count; index++)
                    {
                        // Keeps each file's position below FilePath: the FilePath prefix is cut
                        // off, the rest is converted by SPUtility.WinRelPathToServerRelPath, and
                        // it is placed under serverFileName. A file ch\a.fm inside the folder ends
                        // up at serverFileName/ch/a.fm.
                        string serverFilePath = fileList[index].Substring(filePath.Length);
                        serverFilePath = SPUtility.WinRelPathToServerRelPath(serverFilePath);
                        serverFilePath = serverFilePath.TrimStart('/');
                        serverFilePath = serverFileName + '/' + serverFilePath;
                        FinallyUploadFileToServer(fileList[index], serverFilePath, ref resultObjectsList, ref errorList, SPUploadParam, ref folderList);                        
                    }

                    // All failing paths are listed one per line in FM_Description, with FAILURE.
                    StringBuilder opMessage = new StringBuilder();
                    for (int i = 0; i < errorList.Count; i++)
                    {
                        opMessage.Append(errorList[i]);
                        opMessage.AppendLine();
                    }
                    if (!String.IsNullOrEmpty(opMessage.ToString()))
                    {
                        spErr.FM_Description = opMessage.ToString();
                        spErr.ErrorCode      = SPS_ERROR.FAILURE;
                    }
                }
                else
                {
                    bool dependencyListWritten  = false;
                    ISPObject checkoutObj = Repository.GetObjectOnRepPath(serverFileName);
                    // Check whether the object is already checked out
                    if (checkoutObj != null && checkoutObj.IsCheckedOut)
                    {
                        // The file is refused and its local dependency file is dropped.
                        spErr.ErrorCode = SPS_ERROR.OBJECT_ALREADY_CHECKEDOUT;
                        if (File.Exists(SPUtility.GetDependencyFileName(filePath)))
                        {
                            SPUtility.DeleteLocalFile(SPUtility.GetDependencyFileName(filePath));
                        }
                        bRet = false;
                    }
                    else if (!Repository.SPPreference.VersionExistingObjectOnUpload && checkoutObj != null)
                    {
                        // An existing file, when versioning of existing objects is off, is refused
                        // and its server name is added to the error.
                        SPUtility.AddMsgToSPError(ref spErr, serverFileName, string.Empty);
                        spErr.ErrorCode = SPS_ERROR.OBJECT_OPERATION_NOT_PERMITTED;
                        if (File.Exists(SPUtility.GetDependencyFileName(filePath)))
                        {
                            SPUtility.DeleteLocalFile(SPUtility.GetDependencyFileName(filePath));
                        }
                        bRet = false;
                    }
                    else
                    {
                        // An existing file is checked out before the upload; a new file has
                        // nothing to check out yet.
                        if (checkoutObj != null && CheckoutFileWrapper(serverFileName))
                        {
                            hasCheckoutObj = true;
                        }
                        bRet = UploadToRepository(filePath, serverFileName, null);
                        if (bRet && SPUploadParam.UploadDependents)
                        {
                            // The root is marked visited and checked out before its dependents are
                            // uploaded.
                            resultObjectsList.Add(serverFileName, 0);
                            if (CheckoutFileWrapper(serverFileName))
                            {
                                hasCheckoutObj = true;
                            }
                            dependencyListWritten = UploadDependents(filePath, serverFileName, ref resultObjectsList, ref errorList, SPUploadParam, ref folderList);

                            StringBuilder opMessage = new StringBuilder();
                            for (int i = 0; i < errorList.Count; i++)
                            {
                                opMessage.Append(errorList[i]);
                                opMessage.AppendLine();
                            }
                            if (!String.IsNullOrEmpty(opMessage.ToString()))
                            {
                                spErr.FM_Description = opMessage.ToString();
                                spErr.ErrorCode      = SPS_ERROR.FAILURE;
                            }
                        }
                        else if (!bRet)
                        {
                            // A failed upload releases the checkout taken above and reports
                            // INVALID_OPERATION with the local path.
                            if (checkoutObj != null)
                            {
                                if (hasCheckoutObj)
                                {
                                    UndoCheckoutWrapper(serverFileName);
                                }
                            }
                            spErr.FM_Description = filePath;
                            spErr.ErrorCode      = SPS_ERROR.INVALID_OPERATION;
                        }
                        else if (File.Exists(SPUtility.GetDependencyFileName(filePath)))
                        {
                            // Success without a dependent upload: the stale local dependency file
                            // is removed.
                            SPUtility.DeleteLocalFile(SPUtility.GetDependencyFileName(filePath));
                        }
                        if (bRet)
                        {
                            // An existing file is checked in with the preferred versioning
                            // strategy. A new file whose dependency list was written is checked in
                            // as the next minor version with the dependent comment. Otherwise the
                            // checkout is undone.
                            if (hasCheckoutObj)
                            {
                                if (checkoutObj != null)
                                {
                                    CheckinWrapper(serverFileName, string.Empty, Repository.SPPreference.VersionStrategyForExistingObjectOnUpload);
                                }
                                else if (dependencyListWritten)
                                {
                                    CheckinWrapper(serverFileName, SPUploadParam.UploadDependentComment, SP_VERSIONING_STRATEGY.NEXT_MINOR);                                        
                                }
                                else
                                {
                                    UndoCheckoutWrapper(serverFileName);
                                }
                            }
                        }
                        // Cleared so that the finally block does not undo a checkout that has
                        // already been resolved.
                        hasCheckoutObj = false;
                    }
                }
            }
            catch (SoapException soapEx)
            {
                SPUtility.AddMsgToSPError(ref spErr, serverFileName, soapEx.Detail.InnerText);
                spErr.ErrorCode = SPS_ERROR.INVALID_OPERATION;
                SPUtility.AddExceptionToLogFile(Repository, soapEx);
            }
            catch (Exception ex)
            {
                SPUtility.AddMsgToSPError(ref spErr, serverFileName, ex.Message);
                spErr.ErrorCode = SPS_ERROR.INVALID_OPERATION;
                SPUtility.AddExceptionToLogFile(Repository, ex);
            }
            finally
            {
                // Releases a checkout that is still held when an exception interrupted the upload.
                if (hasCheckoutObj)
                {
                    UndoCheckoutWrapper(serverFileName);
                }
            }
            return spErr;
        }

        /// <summary>
        /// Recursive copy of the dependency tree into the view-only area. Unlike DownloadDependents
        /// it ignores checkout state, always overwrites, and always makes the copy read-only. The
        /// return value reflects the last entry processed.
        /// </summary>
        private bool DownloadViewOnlyDependents(string localFileName, string serverPathName, ref Dictionary<string, int> dependentsDictionary, ref SPError downloadErr)
        {
            // download all dependencies to the location
            string serverFileName = String.Empty;
            string absServerPath  = String.Empty;
            bool ret              = false;
            try
            {
                SPDepFileUtil depFileListService = new SPDepFileUtil(Repository, serverPathName, this.m_DownloadDependents);
                while (String.IsNullOrEmpty((serverFileName = depFileListService.GetNextFileName())) == false)
                {
                    ret = false;
                    string relPath = SPUtility.ServerRelPathToWinRelPath(serverFileName);                    
                    string absLocalPath = SPUtility.GetAbsoluteFileName(localFileName, relPath);
                    absServerPath = this.ServerPathForViewOnlyDepFile(absLocalPath);
                    // Entries that resolve outside the view-only root are reported and skipped, so
                    // a relative name cannot place files elsewhere on disk.
                    if (!IsPathInsideFolder(absLocalPath, Path.Combine(this.m_objSPRepository.SPPreference.RepositoryLocation, this.m_objSPRepository.ViewOnlyLocation)))
                    {
                        downloadErr.ErrorCode = SPS_ERROR.FAILURE;
                        SPUtility.AddMsgToSPError(ref downloadErr, serverFileName, string.Empty);
                        continue;
                    }
                    if (dependentsDictionary.ContainsKey(absServerPath))
                    {
                        continue;
                    }
                    else
                    {
                        dependentsDictionary.Add(absServerPath, 0);
                        // Directories for nested dependents are created as needed.
                        if(!Directory.Exists(Path.GetDirectoryName(absLocalPath)))
                        {
                           Directory.CreateDirectory(Path.GetDirectoryName(absLocalPath));
                        }
                        ret = DownloadFromRepository(absLocalPath, absServerPath, true, string.Empty);
                        if (ret == true)
                        {
                            SPUtility.SetFileAsReadOnly(absLocalPath);
                            ret = DownloadViewOnlyDependents(absLocalPath, absServerPath, ref dependentsDictionary, ref downloadErr);
                        }
                        else
                        {
                            downloadErr.ErrorCode = SPS_ERROR.FAILURE;
                            SPUtility.AddMsgToSPError(ref downloadErr, absServerPath, string.Empty);
                        }
                    }
                }
            }
            catch (SoapException ex)
            {
                SPUtility.AddMsgToSPError(ref downloadErr, absServerPath, ex.Detail.InnerText);
                ret = false;
                SPUtility.AddExceptionToLogFile(Repository, ex);
            }
            catch (Exception ex)
            {
                SPUtility.AddMsgToSPError(ref downloadErr, absServerPath, ex.Message);
                ret = false;
                SPUtility.AddExceptionToLogFile(Repository, ex);
            }
            return ret;
        }

        /// <summary>
        /// Get all Dependents
        /// </summary>
        /// <param name="localFileName"></param>
        /// <param name="serverPathName"></param>
        /// <param name="dependentsDictionary"></param>
        /// <returns>bool</returns>
        private bool DownloadDependents(string localFileName, string serverPathName, ref Dictionary<string, int> dependentsDictionary, ref SPError downloadErr, ref bool downloadCountNotZero)
        {
            // download all dependencies to the location
            string serverFileName = String.Empty;
            string absServerPath  = String.Empty;
            bool   ret            = false;
            try
            {
                SPDepFileUtil depFileListService = new SPDepFileUtil(Repository, serverPathName, this.m_DownloadDependents);
                while (String.IsNullOrEmpty((serverFileName = depFileListService.GetNextFileName())) == false)
                {
                    ret = false;
                    string relPath = SPUtility.ServerRelPathToWinRelPath(serverFileName);                    
                    string absLocalPath = SPUtility.GetAbsoluteFileName(localFileName, relPath);
                    absServerPath = this.ServerPathForDepFile(absLocalPath);
                    // Names that resolve outside the repository folder are reported and skipped.
                    if (!IsPathInsideFolder(absLocalPath, Path.Combine(this.m_objSPRepository.SPPreference.RepositoryLocation, this.m_objSPRepository.Name)))
                    {
                        downloadErr.ErrorCode = SPS_ERROR.FAILURE;
                        SPUtility.AddMsgToSPError(ref downloadErr, serverFileName, string.Empty);
                        continue;
                    }
                    if (dependentsDictionary.ContainsKey(absServerPath))
                    {
                        // An entry that has already been handled counts as success.
                        ret = true;
                        continue;
                    }
                    else
                    {
                        ISPObject checkedOutObj = Repository.GetObjectOnRepPath(absServerPath);
                        
                        // A dependent checked out by anyone keeps an existing local copy untouched
                        // and is not walked further. A missing copy is fetched and made read-only
                        // unless this user holds it. In this branch the entry is marked visited
                        // only after a successful download, and a failed download adds no message.
                        if (checkedOutObj != null && checkedOutObj.IsCheckedOut)
                        {
                            if(!File.Exists(absLocalPath))
                            {
                                 ret = DownloadFromRepository(absLocalPath, absServerPath, true, string.Empty);
                                 if (ret == true)
                                 {
                                     downloadCountNotZero = true;
                                     if (!checkedOutObj.CheckOutByMe)
                                     {
                                         SPUtility.SetFileAsReadOnly(absLocalPath);
                                     }
                                     dependentsDictionary.Add(absServerPath, 0);
                                     ret = DownloadDependents(absLocalPath, absServerPath, ref dependentsDictionary,
                                                                ref downloadErr, ref downloadCountNotZero);
                                 }
                            }
                            else
                            {
                                dependentsDictionary.Add(absServerPath, 0);
                            }
                        }
                        else
                        {
                            // Not checked out: the entry is marked visited, the local copy is
                            // replaced and made read-only, and its own dependents are fetched. A
                            // failed download sets FAILURE and names the URL.
                            dependentsDictionary.Add(absServerPath, 0);
                            ret = DownloadFromRepository(absLocalPath, absServerPath, true, string.Empty);
                            if (ret == true)
                            {
                                downloadCountNotZero = true;
                                SPUtility.SetFileAsReadOnly(absLocalPath);
                                ret = DownloadDependents(absLocalPath, absServerPath, ref dependentsDictionary,
                                                            ref downloadErr, ref downloadCountNotZero);
                            }
                            else
                            {
                                downloadErr.ErrorCode = SPS_ERROR.FAILURE;
                                SPUtility.AddMsgToSPError(ref downloadErr, absServerPath, string.Empty);
                            }
                        }
                    }
                }
            }
            catch (SoapException ex)
            {
                // An exception ends this level at once with false, skipping the rest of this list;
                // callers higher up go on with their own lists.
                SPUtility.AddMsgToSPError(ref downloadErr, absServerPath, ex.Detail.InnerText);
                SPUtility.AddExceptionToLogFile(Repository, ex);
                return false;
            }
            catch (Exception ex)
            {
                SPUtility.AddMsgToSPError(ref downloadErr, absServerPath, ex.Message);
                SPUtility.AddExceptionToLogFile(Repository, ex);
                return false;
            }
            return ret;
        }

        /// <summary>
        /// Asks the Versions service to remove every earlier version of the file, leaving the local
        /// file alone. Exceptions are logged and rethrown to Delete.
        /// </summary>
        private bool DeleteAllButCurrentVersion(string serverPathName, string localPathName)
        {
            try
            {
                SPFprpc fprpcLib     = new SPFprpc(Repository.UserName, Repository.Password, Repository.SPHost, Repository.Domain, Repository.UserDisplayName);
                SPWebUrl spWebUrl = fprpcLib.UrlToWebUrl(serverPathName);
                Repository._versionsRepository.DeleteAllVersions(spWebUrl.SiteUrl, new NetworkCredential(Repository.UserName, Repository.Password, Repository.Domain), spWebUrl.FileUrl);
            }
            catch (SoapException ex)
            {
                SPUtility.AddExceptionToLogFile(Repository, ex);
                throw ex;
            }
            catch (Exception ex)
            {
                SPUtility.AddExceptionToLogFile(Repository, ex);
                throw ex;
            }

            return true;
        }

        /// <summary>
        /// Removes one version through the Versions service. The version label always comes from
        /// this object's Version, which may be loaded from the server, whatever serverPathName
        /// names.
        /// </summary>
        private bool DeleteThisVersion(string serverPathName, string localPathName)
        {            
            try
            {
                SPFprpc fprpcLib = new SPFprpc(Repository.UserName, Repository.Password, Repository.SPHost, Repository.Domain, Repository.UserDisplayName);                
                SPWebUrl spWebUrl = fprpcLib.UrlToWebUrl(serverPathName);
                Repository._versionsRepository.DeleteVersion(spWebUrl.SiteUrl, new NetworkCredential(Repository.UserName, Repository.Password, Repository.Domain), spWebUrl.FileUrl, this.Version.CurrentVersion);
            }
            catch (SoapException ex)
            {
                SPUtility.AddExceptionToLogFile(Repository, ex);
                throw ex;
            }
            catch (Exception ex)
            {
                SPUtility.AddExceptionToLogFile(Repository, ex);
                throw ex;
            }

            return true;
        }

        /// <summary>
        /// Applies the version deletion strategy to one file. An unknown strategy returns false.
        /// </summary>
        private bool ReallyDeleteFileFromServer(string serverPathName, string localPathName,
            ISPDeleteParam SPDeleteParam)
        {
            bool ret = false;

            switch (SPDeleteParam.Version_Deletion_Strategy)
            {
                case SP_VERSION_DELETION_STRATEGY.ALL_BUT_CURRENT_VERSION:
                {
                    ret = DeleteAllButCurrentVersion(serverPathName, localPathName);
                    break;
                }
                case SP_VERSION_DELETION_STRATEGY.THIS_VERSION_ONLY:
                {
                    ret = DeleteThisVersion(serverPathName, localPathName);
                    break;
                }
                case SP_VERSION_DELETION_STRATEGY.ALL_VERSIONS:
                {
                    // For ALL_VERSIONS the local copy is deleted first, and the server is asked
                    // only if SPUtility.DeleteLocalFile reports success.
                    if (SPUtility.DeleteLocalFile(localPathName))
                    {
                        ret = DeleteObjFromServer(serverPathName);
                    }
                    break;
                }
                default:
                    break;
            }

            return ret;
        }

        /// <summary>
        /// Directories are deleted on the server only; Delete removes the local directory
        /// afterwards.
        /// </summary>
        private bool ReallyDeleteDirFromServer(string serverPathName, string localPathName)
        {    
            if (DeleteObjFromServer(serverPathName))
            {
                return true;
            }
            return false;
        }

        ///<Summary>
        /// Delete an object from server
        ///</Summary>
        private bool DeleteObjFromServer(string serverPathName)
        {
            // Deletes through SPFprpc and returns its result as it is.
            SPFprpc fprpcLib = new SPFprpc(Repository.UserName, Repository.Password, Repository.SPHost, Repository.Domain, Repository.UserDisplayName);
            return fprpcLib.Delete(serverPathName);
        }

        /// <summary>
        /// Delete the dependents named in the server's dependency list of this file and, in turn,
        /// of each dependent, with the same parameter. All lists are read before anything is
        /// deleted; names resolve against localFileName as in GetAllDependents. dict, keyed by
        /// server URL and seeded with this object, stops cycles. A failure throws to Delete.
        /// </summary>
        private void DeleteDependents(string localFileName, ISPDeleteParam SPDeleteParam)
        {
            Dictionary<string, int> dict = new Dictionary<string, int>();
            dict.Add(GetObjServerSideUrl(), 0);
            List<string[]> files = new List<string[]>();
            files.Add(new string[] { localFileName, GetObjServerSideUrl() });
            // files grows while this loop runs, so the index loop reaches entries that earlier
            // passes appended, and the walk is breadth-first.
            for (int index = 0; index < files.Count; index++)
            {
                SPDepFileUtil depFileListService = new SPDepFileUtil(Repository, files[index][1], m_DownloadDependents);
                string serverFileName = String.Empty;
                while (String.IsNullOrEmpty((serverFileName = depFileListService.GetNextFileName())) == false)
                {
                    string absLocalPath = SPUtility.GetAbsoluteFileName(files[index][0], SPUtility.ServerRelPathToWinRelPath(serverFileName));
                    string serverURL    = ServerPathForDepFile(absLocalPath);
                    // Names outside the repository root map to an empty URL and are ignored, and a
                    // URL already known is not queued twice.
                    if (!String.IsNullOrEmpty(serverURL) && !dict.ContainsKey(serverURL))
                    {
                        dict.Add(serverURL, 0);
                        files.Add(new string[] { absLocalPath, serverURL });
                    }
                }
            }
            // Starts at 1 to skip entry 0, this object, which Delete removes itself. Return values
            // are ignored, so only an exception reports a failure.
            for (int index = 1; index < files.Count; index++)
            {
                ReallyDeleteFileFromServer(files[index][1], files[index][0], SPDeleteParam);
            }
        }

        /// <summary>
        /// Only swaps each slash for a backslash, so a/b/c.fm becomes a\b\c.fm; no prefix is
        /// removed.
        /// </summary>
        private string GetFileNameFrmUrl(string Url)
        {
            string NameOfFile = Url;
            NameOfFile = NameOfFile.Replace("/", "\\");
            return NameOfFile;
        }

#region DitaExchange Support methods

        /// <summary>
        /// Identity converter for RecurseXmlDocument, used when only the collection of link targets
        /// is wanted.
        /// </summary>
        private string GetSamePath(string referencePath, string attributePath)
        {
            return attributePath;
        }

        /// <summary>
        /// Turns an absolute link into one relative to referencePath and URL-decodes it. Relative
        /// links, and values that fail to parse, come back unchanged. With a reference ending in
        /// /Docs/a.dita and a link on the same host ending in /Docs/img/b.png, the result is
        /// img/b.png.
        /// </summary>
        private string GetRelativeHttpPath(string referencePath, string attributePath)
        {
            try
            {
                Uri absUri;
                if (Uri.TryCreate(attributePath, UriKind.Absolute, out absUri))
                {
                    Uri refURI = new Uri(referencePath);
                    return HttpUtility.UrlDecode(refURI.MakeRelativeUri(absUri).ToString());
                }
            }
            catch
            {
            }
            return attributePath;
        }

        /// <summary>
        /// Inverse of GetRelativeHttpPath: a relative link is resolved against referencePath and
        /// URL-decoded. Absolute values fail the relative test and come back unchanged, as do
        /// values that raise exceptions. img/b.png against a reference ending in /Docs/a.dita gives
        /// that host's /Docs/img/b.png.
        /// </summary>
        private string GetAbsoluteHttpPath(string referencePath, string attributePath)
        {
            try
            {
                Uri relUri;
                if (Uri.TryCreate(attributePath, UriKind.Relative, out relUri))
                {
                    Uri refURI = new Uri(referencePath);
                    Uri newURI = new Uri(refURI, attributePath);
                    return HttpUtility.UrlDecode(newURI.ToString());
                }
            }
            catch
            {
            }
            return attributePath;
        }

        /// <summary>
        /// Walks the element tree through FirstChild and NextSibling recursion, so the depth grows
        /// with both nesting and the number of following siblings. Non-element nodes are not
        /// descended into, but their following siblings are still visited.
        /// </summary>
        private void RecurseXmlDocument(string referencePath, System.Xml.XmlNode root, Func<string, string, string> urlConversionMethod)
        {
            if (root is XmlElement)
            {
                Uri refURI = new Uri(referencePath);
                if (root.Attributes.Count > 0)
                {
                    // participating urls.
                    string[] astAttributeName = { "href", "conref", "conrefend"};
                    // href, conref and conrefend are the link attributes rewritten, and each one
                    // is converted with urlConversionMethod against referencePath.
                    for (int index = 0; index < astAttributeName.Length; index++)
                    {
                        if (root.Attributes[astAttributeName[index]] != null)
                        {
                            string webPart = string.Empty;
                            string oldUrl = string.Empty;
                            // Links marked scope=external, and links starting with #, are left
                            // unchanged and are not collected.
                            if ( (root.Attributes["scope"] == null) ||
                                 (string.Compare(root.Attributes["scope"].Value, "external") != 0))
                            {
                                if (!root.Attributes[astAttributeName[index]].Value.StartsWith("#"))
                                {
                                    oldUrl = root.Attributes[astAttributeName[index]].Value;
                                    webPart = root.Attributes[astAttributeName[index]].Value = urlConversionMethod(referencePath, oldUrl);
                                    // Any changed value marks the document to be written back.
                                    if (string.Compare(oldUrl, webPart) != 0)
                                    {
                                        this.m_bFileModifiedInTranslation = true;
                                    }
                                    // The fragment is cut at the last #, so b.dita#topic is
                                    // collected as b.dita.
                                    if (webPart.Contains("#"))
                                    {
                                        this.m_DownloadDependents.Add(webPart.Substring(0, webPart.LastIndexOf('#')));
                                    }
                                    else
                                    {
                                        this.m_DownloadDependents.Add(root.Attributes[astAttributeName[index]].Value);
                                    }
                                }
                            }
                        }
                    }
                }

                if (root.HasChildNodes)
                {
                    RecurseXmlDocument(referencePath, root.FirstChild, urlConversionMethod);
                }

                if (root.NextSibling != null)
                {
                    RecurseXmlDocument(referencePath, root.NextSibling, urlConversionMethod);
                }
            }
            else
            {
                if (root.NextSibling != null)
                {
                    RecurseXmlDocument(referencePath, root.NextSibling, urlConversionMethod);
                }
            }
        }

        /// <summary>
        /// Rewrites the links of an XML file with urlConversionMethod and returns the path that was
        /// processed; a missing file gives an empty string. bOverWriteOriginalFile matters only
        /// after an IOException; otherwise the original file itself is rewritten when a link
        /// changed.
        /// </summary>
        private string TransformFileForDitaExchangePath(string strXmlFilePath, string serverPath, bool bOverWriteOriginalFile, Func<string, string, string> urlConversionMethod)
        {
            if (!System.IO.File.Exists(strXmlFilePath))
            {
                return string.Empty;
            }
            string strXmlFile = strXmlFilePath;
            // The loop only repeats after an IOException. Without overwrite, a locked file is
            // copied to the temporary folder under the same name, and the copy is transformed and
            // returned. With overwrite, the attempt ends and the original path is returned
            // unchanged.
            while (true)
            {
                try
                {
                    using (FileStream unBufferfileStream = File.OpenRead(strXmlFile))
                    {
                        this.m_bFileModifiedInTranslation = false;
                        XmlReaderSettings xmlReaderSetting = new XmlReaderSettings();
                        xmlReaderSetting.ConformanceLevel = ConformanceLevel.Document;
                        // With no resolver, DTDs and external entities named by the document are
                        // not fetched. DTD declarations are allowed, so documents that contain
                        // them still load.
                        xmlReaderSetting.XmlResolver = null;
                        xmlReaderSetting.ProhibitDtd = false;
                        using (XmlReader fileXMLReader = XmlReader.Create(unBufferfileStream, xmlReaderSetting))
                        {
                            try
                            {
                                XmlDocument xmlDocument = new XmlDocument();
                                xmlDocument.Load(fileXMLReader);

                                if (xmlDocument != null)
                                {
                                    RecurseXmlDocument(serverPath, xmlDocument.DocumentElement, urlConversionMethod);
                                    // Closed before writing because the same path is opened again
                                    // for writing below.
                                    unBufferfileStream.Close();

                                    if (this.m_bFileModifiedInTranslation) /*Only if the document is modified */
                                    {
                                        XmlWriterSettings xmlWriterSetting = new XmlWriterSettings();
                                        xmlWriterSetting.ConformanceLevel = ConformanceLevel.Document;
                                        xmlWriterSetting.Indent = true;
                                        xmlWriterSetting.NewLineHandling = NewLineHandling.None;
                                        XmlWriter fileXMLWriter = XmlWriter.Create(strXmlFile, xmlWriterSetting);
                                        xmlDocument.Save(fileXMLWriter);
                                        fileXMLWriter.Close();
                                    }
                                }
                            }
                            catch (System.Exception)
                            {
                                // A file that does not parse as XML is left as it is.
                                unBufferfileStream.Close();
                            }
                        }
                    }
                }
                catch (System.IO.IOException)
                {
                    if (!bOverWriteOriginalFile)
                    {
                        strXmlFile = Path.GetTempPath() + Path.GetFileName(strXmlFilePath);
                        SPUtility.DeleteLocalFile(strXmlFile);
                        File.Copy(strXmlFilePath, strXmlFile);
                    }
                    else
                    {
                        break;
                    }
                    continue;
                }
                catch (System.Exception)
                {
                }
                
                // Reached after a normal pass, or after any other exception, which is swallowed so
                // that the path is still returned.
                break;
            }

            return strXmlFile;
        }
#endregion DitaExchange Support methods

        /// <summary>
        /// Sends one local file to serverFileName through SPFprpc.PutDocument. Returns false after
        /// logging if the put fails. Errors while opening the file happen before the try and go to
        /// the caller.
        /// </summary>
        private bool UploadToRepository(string localFileName, string serverFileName, SPDocumentPropertyCollection properties)
        {
            string srcFileName = localFileName;
            
            if (Repository.SPPreference.DitaExchangeConnection)
            {
                // Under DitaExchangeConnection, relative links are first made absolute against the
                // target URL; the path returned can be a temporary copy when the original was
                // locked.
                srcFileName = TransformFileForDitaExchangePath(localFileName, serverFileName, false, this.GetAbsoluteHttpPath);
            }

            SPFprpc fprpcLib     = new SPFprpc(Repository.UserName, Repository.Password, Repository.SPHost, Repository.Domain, Repository.UserDisplayName);
            
            FileInfo fileInfo    = new FileInfo(srcFileName);
            // FileShare.ReadWrite lets the file be read while another program has it open for
            // writing.
            FileStream putStream = fileInfo.Open(FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
            try
            {
                fprpcLib.PutDocument(serverFileName, putStream, properties);
            }
            catch (Exception ex)
            {
                SPUtility.AddExceptionToLogFile(Repository, ex);
                new SPError(SPS_ERROR.FAILURE, String.Empty, ex.Message);
                return false;
            }
            finally
            {
                if (putStream != null)
                {
                    putStream.Close();
                }
                // A temporary copy from the transform is removed once the put is finished.
                if(String.Compare(srcFileName, localFileName) != 0)
                {
                    SPUtility.DeleteLocalFile(srcFileName);
                }
            }
            return true;
        }

        /// <summary>
        /// Download the file from server.
        /// </summary>
        /// <returns></returns>
        private bool DownloadFromRepository(string localFileName,  string serverFileName, bool IsForced, string fileVersion)
        {            
            // Writes the server document, or the given version label, to localFileName. Returns
            // false when a forced delete of the old copy fails or the server returns no stream;
            // other failures are logged and rethrown.
            FileStream fstream = null;
            try
            {
                if (IsForced)
                {
                    // With IsForced the old local copy is deleted first; if that fails, nothing is
                    // downloaded.
                    if (SPUtility.DeleteLocalFile(localFileName) == false)
                    {
                        return false;
                    }
                }

                SPFprpc fprpcLib = new SPFprpc(Repository.UserName, Repository.Password, Repository.SPHost, Repository.Domain, Repository.UserDisplayName);
                BufferedStream bufferedStream = (BufferedStream)fprpcLib.GetDocument(serverFileName, fileVersion);
                if (bufferedStream != null)
                {
                    fstream = new FileStream(localFileName, FileMode.Create);
                    // Copied in 1024-byte chunks until Read returns 0. FileMode.Create truncates
                    // any existing file.
                    byte[] buffer = new byte[1024];
                    int i;
                    while ((i = bufferedStream.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        fstream.Write(buffer, 0, i);
                    }
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                SPUtility.AddExceptionToLogFile(Repository, ex);
                throw ex;
            }
            finally
            {
                if (fstream != null)
                {
                    fstream.Close();
                }
            }

            // Under DitaExchangeConnection the downloaded file's absolute links are made relative
            // to its server URL, rewriting the local file, and the link targets found replace the
            // contents of m_DownloadDependents.
            if (Repository.SPPreference.DitaExchangeConnection)
            {
                this.m_DownloadDependents.Clear();
                this.TransformFileForDitaExchangePath(localFileName, serverFileName, true, this.GetRelativeHttpPath);
            }
            return true;
        }

        /// <summary>
        /// Any failure, including an exception, counts as not existing.
        /// </summary>
        private bool IsFileExistsOnSPServer(string fileName)
        {
            bool ret = false;
            try
            {
                SPFprpc fprpcLib = new SPFprpc(Repository.UserName, Repository.Password, Repository.SPHost, Repository.Domain, Repository.UserDisplayName);
                ret = fprpcLib.IsDocumentExists(fileName);
            }
            catch (Exception ex)
            {
                SPUtility.AddExceptionToLogFile(Repository, ex);
                ret = false;
            }
            
            return ret;
        }

        /// <summary>
        /// Removes a leading index prefix that ends in ;#. The first # must be at position 2 or
        /// later and directly after a semicolon: 12;#Report becomes Report, 1;#x becomes x, and #x
        /// and a#b are unchanged. Null input throws.
        /// </summary>
        private string StripIndex(string str)
        {
            int idx = str.IndexOf("#");
            if (idx >= 2 && str[idx - 1] == ';')
            {
                str = str.Remove(0, idx + 1);
            }
            return str;
        }

        /// <summary>
        /// Get the objects in a folder.
        /// </summary>
        /// <returns></returns>
        private SPObjects GetFolderObjects()
        {
            // Lists the items inside this folder in the containing list. IncludeRootFolder False
            // keeps the folder itself out of the result. Failures are logged and give null.
            SPObjects opObjects                  = null;
            ArrayList desiredAttrList            = null;
            string queryOption = "<Folder>/" + Url + "</Folder>" +
                                            "<ViewAttributes IncludeRootFolder='False'/>";
            try
            {
                GetListObjectsForSetting(m_strParentId, m_strListType, null, queryOption, out desiredAttrList);
            }
            catch (SoapException exp)
            {
                SPError spErr = new SPError(SPS_ERROR.FAILURE, String.Empty, exp.Detail.InnerText);
                SPUtility.AddSoapExceptionToLogFile(Repository, exp);
            }
            catch (Exception ex)
            {
                SPUtility.AddExceptionToLogFile(Repository, ex);
            }
            if (desiredAttrList != null)
            {
                opObjects = new SPObjects(desiredAttrList);
            }

            return opObjects;
        }

        /// <summary>
        /// Get the list items (True for "Doc_Library" and "Image_Library") in a list.
        /// </summary>
        /// <returns></returns>
        private SPObjects GetListObjects()
        {
            // Lists are only browsed when the ShowLists preference is on. Otherwise, and after a
            // logged failure, null is returned.
            SPObjects opObjects                  = null;
            ArrayList desiredAttrList            = null;
            if (Repository.SPPreference.ShowLists)
            {
                try
                {
                    GetListObjectsForSetting(this.Id, this.ListType, null, String.Empty, out desiredAttrList);
                }
                catch (SoapException soapEx)
                {
                    SPUtility.AddExceptionToLogFile(Repository, soapEx);
                }
                catch (Exception ex)
                {
                    SPUtility.AddExceptionToLogFile(Repository, ex);
                }
            }

            if (desiredAttrList != null)
            {
                opObjects = new SPObjects(desiredAttrList);
            }
            return opObjects;
        }

        /// <summary>
        /// Get the sites (Children web sites and document libraries) on the same site.
        /// </summary>
        /// <returns></returns>
        private SPObjects GetSiteObjects()
        {
            // Children are the sub-webs when ShowSites is on, followed by the libraries when
            // ShowLists is on. Each sub-web becomes a SITE object whose Id and Url are both its
            // URL. Unlike the list and folder cases, an empty collection rather than null is
            // returned.
            SPObjects opObjects = null;
            ArrayList opSites   = new ArrayList();
            if (Repository.SPPreference.ShowSites)
            {
                try
                {
                    XmlNode mainNode = Repository._webRepository.GetWebCollection(this.Url,
                                                                                    new NetworkCredential(Repository.UserName,
                                                                                                          Repository.Password,
                                                                                                          Repository.Domain));
                    ArrayList webs = new ArrayList();
                    XmlNodeList nodeList = mainNode.ChildNodes;
                    for (int nodeCount = 0; nodeCount < nodeList.Count; nodeCount++)
                    {
                        string Url = nodeList[nodeCount].Attributes["Url"].Value;
                        SPObject newSite = new SPObject(Repository, SP_OBJECT_TYPE.SITE, Url);
                        newSite.Title = nodeList[nodeCount].Attributes["Title"].Value;
                        newSite.Url = Url;
                        webs.Add(newSite);
                    }
                    opSites.AddRange(webs);
                }
                catch (SoapException ex)
                {
                    SPUtility.AddSoapExceptionToLogFile(Repository, ex);
                }
                catch (Exception ex)
                {
                    SPUtility.AddExceptionToLogFile(Repository, ex);
                }
            }

            if (Repository.SPPreference.ShowLists)
            {
                ArrayList libs = new ArrayList();
                libs = SPUtility.GeListObjectsInSite(Repository, this.Url);
                opSites.AddRange(libs);
            }
            opObjects = new SPObjects(opSites);

            return opObjects;
        }

        /// <summary>
        /// Returns the service result; exceptions are logged and rethrown.
        /// </summary>
        private bool UndoCheckoutWrapper(string serverFileName)
        {
            try
            {
                return Repository._listsRepository.UndoCheckOut(Repository.SPHost, new NetworkCredential(Repository.UserName, 
                                                                Repository.Password, Repository.Domain), serverFileName);
            }
            catch (SoapException ex)
            {
                SPUtility.AddSoapExceptionToLogFile(Repository, ex);
                throw ex;
            }
            catch (Exception ex)
            {
                SPUtility.AddExceptionToLogFile(Repository, ex);
                throw ex;
            }
        }

        /// <summary>
        /// Undoes one dependent's checkout if this user holds it, then recurses into its dependents
        /// when a local dependency file exists. dictFiles stops repeats and cycles, and errors are
        /// added to spErr rather than thrown.
        /// </summary>
        private string ReallyCancelCheckoutFile(string localFileName, string serverFileName, ref SPError spErr, ref Dictionary<string, int> dictFiles)
        {            
            string result = String.Empty;
            bool bRet     = false;
            if (dictFiles.ContainsKey(serverFileName))
            {
                return String.Empty;
            }
            dictFiles.Add(serverFileName, 0);
            try
            {
                ISPObject currObj = Repository.GetObjectOnRepPath(serverFileName);
                if (currObj != null && currObj.IsCheckedOut && currObj.CheckOutByMe)
                {
                    bRet = UndoCheckoutWrapper(serverFileName);
                    if (bRet && File.Exists(localFileName + SPConstants.DepFileExtn))
                    {
                        result += this.CancelCheckoutDependentFiles(localFileName, serverFileName, ref spErr, ref dictFiles);
                    }
                }
            }
            catch (SoapException ex)
            {
                SPUtility.AddSoapExceptionToLogFile(Repository, ex);
                SPUtility.AddMsgToSPError(ref spErr, serverFileName, ex.Detail.InnerText);
            }
            catch (Exception ex)
            {
                SPUtility.AddExceptionToLogFile(Repository, ex);
                SPUtility.AddMsgToSPError(ref spErr, serverFileName, ex.Message);
            }
            return result;
        }

        /// <summary>
        /// Maps the strategy to the version constant the check-in expects; an unrecognized value
        /// keeps the minor default. Exceptions are logged and rethrown.
        /// </summary>
        private bool CheckinWrapper(string serverFileName, string comment, SP_VERSIONING_STRATEGY versioningStretagy)
        {
            bool bRet = false;
            try
            {
                string version = SPConstants.MinorVersion;
                switch (versioningStretagy)
                {
                    case SP_VERSIONING_STRATEGY.NO_VERSION:
                        version = SPConstants.SameVersion;
                        break;
                    case SP_VERSIONING_STRATEGY.NEXT_MINOR:
                        version = SPConstants.MinorVersion;
                        break;
                    case SP_VERSIONING_STRATEGY.NEXT_MAJOR:
                        version = SPConstants.MajorVersion;
                        break;
                }
                bRet = Repository._listsRepository.CheckInFile(Repository.SPHost, new NetworkCredential(Repository.UserName, 
                                                                               Repository.Password, Repository.Domain), serverFileName, comment, version);
            }
            catch (SoapException ex)
            {
                SPUtility.AddSoapExceptionToLogFile(Repository, ex);
                throw ex;
            }
            catch (Exception ex)
            {
                SPUtility.AddExceptionToLogFile(Repository, ex);
                throw ex;
            }
            return bRet;
        }
        /// <summary>
        /// Uploads and checks in one dependent after its own dependents. With no parameter the next
        /// major version is used, unlike Checkin, whose default is minor. Errors are added to
        /// spErr.
        /// </summary>
        private string ReallyCheckInFile(string localFileName, string serverFileName, ISPCheckInParam checkInParam, ref SPError spErr, ref Dictionary<string, int> checkinDic)
        {
            string result = String.Empty;
            bool bRet = false;
            try
            {
                bRet = UploadToRepository(localFileName, serverFileName, null);
                if (bRet)
                {
                    SP_VERSIONING_STRATEGY versioningStrateGy = SP_VERSIONING_STRATEGY.NEXT_MAJOR;
                    string comment = String.Empty;
                    if (checkInParam != null)
                    {
                        versioningStrateGy = checkInParam.Versioning_Strategy;
                        comment = checkInParam.Comment;
                    }
                    // Dependents are checked in before their parent.
                    if (File.Exists(localFileName + SPConstants.DepFileExtn))
                    {
                        result += this.CheckInDependentFiles(localFileName, serverFileName, checkInParam, ref spErr, ref checkinDic);
                    }
                    bRet = this.CheckinWrapper(serverFileName, comment, versioningStrateGy);

                }
            }
            catch (SoapException ex)
            {
                SPUtility.AddSoapExceptionToLogFile(Repository, ex);
                SPUtility.AddMsgToSPError(ref spErr, serverFileName, ex.Detail.InnerText);
            }
            catch (Exception ex)
            {
                SPUtility.AddExceptionToLogFile(Repository, ex);
                SPUtility.AddMsgToSPError(ref spErr, serverFileName, ex.Message);
            }
            return result;
        }

        /// <summary>
        /// Path of the local dependency file beside localFileName, or an empty string when none
        /// exists.
        /// </summary>
        private string GetDependencyFile(string localFileName)
        {
            string depFile = localFileName + SPConstants.DepFileExtn;
            if (File.Exists(depFile))
            {
                return depFile;
            }
            return String.Empty;

        }

        /// <summary>
        /// Create a dependency field on list, if there is no one there
        /// </summary>
        /// <param name="ListId"></param>
        /// <returns></returns>
        private bool CreateDepFieldOnList(string ListId)
        {
            // Makes sure the list has the dependency column. If a property named
            // SPConstants.DependencyFieldName already exists the result is true; otherwise a Note
            // field of that name is added through UpdateList, and any returned node counts as
            // success. Failures are logged and give false.
            bool    bRet = false;
            bool    bCreatedDepField = false;

            try
            {
                _sListMetadata          listData    = new _sListMetadata();
                _sProperty[]            customPros  = null;
                Repository._siteDataRepository.GetList(Repository.GetWebUrlForUrl(GetObjServerSideUrl()).SiteUrl, new NetworkCredential(Repository.UserName,
                                                                                                Repository.Password,
                                                                                                Repository.Domain),
                                                                            ListId, out listData, out customPros);
                foreach (_sProperty property in customPros)
                {
                    if (property.Name.Equals(SPConstants.DependencyFieldName))
                    {
                        bCreatedDepField = true;
                        bRet = true;
                        break;
                    }
                }
                if(bCreatedDepField == false)
                {
                    string strField = "<Fields><Method ID=\"1\"><Field Type=\"Note\" ColName =\"" + SPConstants.DependencyFieldName +
                                        "\" StaticName =\"" + SPConstants.DependencyFieldName +
                                        "\"  Name=\"" + SPConstants.DependencyFieldName +
                                        "\" DisplayName=\"" + SPConstants.DependencyFieldName +
                                        "\" FromBaseType=\"TRUE\"/></Method></Fields>";
                    XmlNode resultNode = Repository._listsRepository.UpdateList(Repository.GetWebUrlForUrl(GetObjServerSideUrl()).SiteUrl,
                                                                                                    new NetworkCredential(Repository.UserName, 
                                                                                                        Repository.Password, 
                                                                                                        Repository.Domain), 
                                                                                            this.ParentId, null, 
                                                                                    strField, null, null, null);
                    if(resultNode != null)
                    {
                        bRet = true;
                    }
                }
            }
            catch (SoapException exp)
            {
                SPUtility.AddSoapExceptionToLogFile(Repository, exp);
                bRet = false;
            }
            catch (Exception exp)
            {
                SPUtility.AddExceptionToLogFile(Repository, exp);
                bRet = false;
            } 
            return bRet;
        }

        /// <summary>
        /// Cancel the checkouts of the dependent files in a parent file.
        /// </summary>
        private string CancelCheckoutDependentFiles(string localFileName, string serverFileName, ref SPError spErr, ref Dictionary<string, int> dictFiles)
        {
            // Reads the local dependency file and cancels each listed dependent's checkout through
            // ReallyCancelCheckoutFile. Relative entries are resolved against the parent's local
            // path. Each entry's server-style relative path, followed by a comma, is appended to
            // the returned string.
            string relPath = String.Empty;
            string result  = String.Empty;
            string depFilePath = this.GetDependencyFile(localFileName);
            bool bUpdated      = false;
            if (!String.IsNullOrEmpty(depFilePath))
            {
                string strDep      = String.Empty;                
                SPLocalDependencyReader localDependents = new SPLocalDependencyReader(SPUtility.GetDependencyFileName(localFileName));
                String fileName = String.Empty;
                while ((String.IsNullOrEmpty(fileName = localDependents.GetNextFileName())) == false)
                {
                    string depFilePathForCancelCheckout = fileName;
                    if (!Path.IsPathRooted(depFilePathForCancelCheckout))
                    {
                        depFilePathForCancelCheckout = SPUtility.GetAbsoluteFileName(localFileName, depFilePathForCancelCheckout);
                    }
                    
                    string ServerURL = ServerPathForDepFile(depFilePathForCancelCheckout);
                    if (String.IsNullOrEmpty(ServerURL) && !dictFiles.ContainsKey(ServerURL))
                    {
                        dictFiles.Add(ServerURL, 0);
                        localDependents.DeleteCurrentFileFromDepList();
                        bUpdated = true;
                    }
                    result += this.ReallyCancelCheckoutFile(depFilePathForCancelCheckout, ServerURL, ref spErr, ref dictFiles);
                    relPath = SPUtility.WinRelPathToServerRelPath(fileName);
                    strDep = relPath + ",";
                    result += strDep;
                    // Once an entry has been removed, the local dependency file is rewritten after
                    // each following entry.
                    if (bUpdated)
                    {
                        localDependents.UpdateLocalDependencyFile(localFileName);
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// Checks in the dependents listed in the parent's local dependency file that this user
        /// holds, then writes the list to the server for the parent.
        /// </summary>
        private string CheckInDependentFiles(string localFileName, string serverFileName, ISPCheckInParam SPCheckInParam, ref SPError spErr, ref Dictionary<string, int> checkinDict)
        {
            string result = String.Empty;
            bool bUpdated = false;

            string depFilePath = SPUtility.GetDependencyFileName(localFileName);
            if (!File.Exists(depFilePath))
            {
                return String.Empty;
            }
            SPLocalDependencyReader localDependents = new SPLocalDependencyReader(depFilePath);
            String depFile = String.Empty;
            while ((String.IsNullOrEmpty(depFile = localDependents.GetNextFileName())) == false)
            {
                string depFilePathForCheckin = depFile;
                if (!Path.IsPathRooted(depFilePathForCheckin))
                {
                    depFilePathForCheckin = SPUtility.GetAbsoluteFileName(localFileName, depFilePathForCheckin);
                }
                string serverpath = this.ServerPathForDepFile(depFilePathForCheckin);
                // Under DitaExchangeConnection the entry is resolved as a link relative to the
                // parent's server URL, not through the local mirror.
                if (Repository.SPPreference.DitaExchangeConnection)
                {
                    serverpath = GetAbsoluteHttpPath(serverFileName, depFile);
                }

                // An entry with no server location is reported once and removed from the list.
                if (String.IsNullOrEmpty(serverpath) && !checkinDict.ContainsKey(depFilePathForCheckin))
                {
                    checkinDict.Add(depFilePathForCheckin, 0);
                    SPUtility.AddMsgToSPError(ref spErr, depFilePathForCheckin, String.Empty);
                    localDependents.DeleteCurrentFileFromDepList();
                    bUpdated = true;
                }
                if (!String.IsNullOrEmpty(serverpath) && !checkinDict.ContainsKey(serverpath))
                {
                    checkinDict.Add(serverpath, 0);
                    // A dependent missing on the server is reported; one checked out by someone
                    // else is left alone.
                    ISPObject currObj = Repository.GetObjectOnRepPath(serverpath);
                    if(currObj == null)
                    {
                        SPUtility.AddMsgToSPError(ref spErr, serverpath, String.Empty);
                    }
                    else if (currObj.IsCheckedOut && currObj.CheckOutByMe)
                    {
                        ReallyCheckInFile(depFilePathForCheckin, serverpath, SPCheckInParam, ref spErr, ref checkinDict);
                    }
                }
            }
            // The local file is rewritten only if an entry was removed, while the server copy is
            // written in every case.
            if (bUpdated)
            {
                localDependents.UpdateLocalDependencyFile(localFileName);
            }
            localDependents.WriteDepFileToServer(Repository, serverFileName, true);
            return result;
        }

        /// <summary>
        /// Maps a local path under RepositoryLocation\Name back to its server URL: the prefix is
        /// cut off, backslashes become slashes and SPHost is put in front. With root R, R\Docs\a.fm
        /// gives SPHost followed by /Docs/a.fm. Paths that do not start with the root give an empty
        /// string.
        /// </summary>
        public string ServerPathForDepFile(string filePath)
        {            
            string repLoc = Path.Combine(this.m_objSPRepository.SPPreference.RepositoryLocation, this.m_objSPRepository.Name);
            if (filePath.IndexOf(repLoc) == 0)
            {
                filePath = filePath.Substring(repLoc.Length);
                filePath = filePath.Replace("\\", "/");

                filePath = Repository.SPHost + filePath;
                return filePath;
            }
            return String.Empty;
        }
        
        /// <summary>
        /// Both paths are made absolute, which resolves .. segments, and the folder gets exactly
        /// one trailing separator so that a sibling such as R2 is not taken as inside R. The
        /// comparison ignores case, and invalid paths count as outside.
        /// </summary>
        private bool IsPathInsideFolder(string path, string folder)
        {
            try
            {
                string fullFolder = Path.GetFullPath(folder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
                string fullPath = Path.GetFullPath(path);
                return fullPath.StartsWith(fullFolder, StringComparison.OrdinalIgnoreCase);
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Same mapping as ServerPathForDepFile, rooted at the view-only location.
        /// </summary>
        public string ServerPathForViewOnlyDepFile(string filePath)
        {
            string repLoc = Path.Combine(this.m_objSPRepository.SPPreference.RepositoryLocation, this.m_objSPRepository.ViewOnlyLocation);
            if (filePath.IndexOf(repLoc) == 0)
            {
                filePath = filePath.Substring(repLoc.Length);
                filePath = filePath.Replace("\\", "/");

                filePath = Repository.SPHost + filePath;
                return filePath;
            }
            return String.Empty;
        }

        /// <summary>
        /// Check out the dependent files of a parent file.
        /// </summary>
        private string CheckOutDependentFiles(string localFileName, string serverFileName, ISPCheckOutParam checkoutParam, ref SPError spErr, ref Dictionary<string, int> checkoutDict)
        {    
           // Checks out each dependent named in the file's server-side dependency list, recursing
           // through ReallyCheckoutFile, and records the list in cached metadata for the local
           // file.
           string result        = String.Empty;
           string relPath       = String.Empty;
           string strDependents = String.Empty;            
           SPDepFileUtil depFileListService = new SPDepFileUtil(Repository, serverFileName, m_DownloadDependents);
           string nextDepFileName = depFileListService.GetNextFileName();
           while (String.IsNullOrEmpty(nextDepFileName) == false)
           {
                relPath              = SPUtility.ServerRelPathToWinRelPath(nextDepFileName);
                string absLocalPath  = SPUtility.GetAbsoluteFileName(localFileName, relPath);
                // Names that resolve outside the repository folder are reported and skipped.
                if (!IsPathInsideFolder(absLocalPath, Path.Combine(this.m_objSPRepository.SPPreference.RepositoryLocation, this.m_objSPRepository.Name)))
                {
                    SPUtility.AddMsgToSPError(ref spErr, nextDepFileName, String.Empty);
                    nextDepFileName = depFileListService.GetNextFileName();
                    continue;
                }
                string ServerURL     = this.ServerPathForDepFile(absLocalPath);
                // Under DitaExchangeConnection the server URL is the link resolved against the
                // parent's server URL.
                if (Repository.SPPreference.DitaExchangeConnection)
                {
                    ServerURL = GetAbsoluteHttpPath(serverFileName, nextDepFileName);
                }
                if (!checkoutDict.ContainsKey(ServerURL))
                {
                    checkoutDict.Add(ServerURL, 0);
                    result += ReallyCheckoutFile(absLocalPath, ServerURL, checkoutParam, ref spErr, ref checkoutDict);
                    // A dependent is added to the returned list only while spErr.ErrorCode is
                    // still SUCCESS. spErr is shared across all entries and nothing here resets
                    // it.
                    if (spErr.ErrorCode == SPS_ERROR.SUCCESS)
                    {
                        strDependents = strDependents + relPath + ",";
                    }
                }
                nextDepFileName = depFileListService.GetNextFileName();
           }

            //Add dependent list to cached dependency file name property
            
            if (String.IsNullOrEmpty(strDependents) == false)
            {
                result += strDependents;
            }
            // The dependency list is cached for the local file whatever the checkout results were.
            SPUtility.WriteDepFileListToCachedMetaData(localFileName, depFileListService.GetDepFileList());

            return result;
        }
            
        /// <summary>
        /// True only when the service confirms the checkout; exceptions are logged and rethrown.
        /// </summary>
        private bool CheckoutFileWrapper(string serverFileName)
        {
            bool bRet = false;
            try
            {
                if (Repository._listsRepository.CheckOutFile(Repository.SPHost, new NetworkCredential(Repository.UserName,
                                    Repository.Password, Repository.Domain), serverFileName, "true", null))
                {
                    bRet = true;
                }
            }
            catch (SoapException ex)
            {
                SPUtility.AddSoapExceptionToLogFile(Repository, ex);
                throw ex;
            }
            catch (Exception ex)
            {
                SPUtility.AddExceptionToLogFile(Repository, ex);
                throw ex;
            }
            return bRet;
        }
        
        /// <summary>
        /// Checks out one dependent and downloads it. Errors are added to spErr rather than thrown,
        /// and the shared checkoutDict is carried into the recursion so cycles stop.
        /// </summary>
        private string ReallyCheckoutFile(string localFileName, string serverFileName, ISPCheckOutParam SPCheckoutParam, ref SPError spErr, ref Dictionary<string, int> checkoutDict)
        {
            string result = String.Empty;
            try
            {
                
                //Get the object from the repository
                ISPObject objCurrentObj = Repository.GetObjectOnRepPath(serverFileName);

                bool bOk = false;
                // A file already checked out is downloaded only when missing locally, and made
                // read-only when someone else holds it; a failed download is reported and leaves
                // that checkout, which was not made here, in place. A new checkout is undone when
                // its download fails. In both cases its dependents are still walked when requested.
                if (objCurrentObj != null && objCurrentObj.IsCheckedOut)
                {
                    //Object already checked out
                    if (!File.Exists(localFileName) && DownloadFromRepository(localFileName, serverFileName, true, string.Empty) == false)
                    {                        
                        SPUtility.AddMsgToSPError(ref spErr, serverFileName, String.Empty);
                    }
                    else if (!objCurrentObj.CheckOutByMe)
                    {
                        SPUtility.SetFileAsReadOnly(localFileName);
                    }
                    bOk = true;
                }
                else
                {
                    if(CheckoutFileWrapper(serverFileName))
                    {
                        if(DownloadFromRepository(localFileName, serverFileName, true, string.Empty) == false)
                        {
                            UndoCheckoutWrapper(serverFileName);
                        }
                        bOk = true;
                    }
                }
                if (bOk)
                {
                    if (SPCheckoutParam!= null && SPCheckoutParam.CheckOutDependents)
                    {
                        string temp = this.CheckOutDependentFiles(localFileName, serverFileName, SPCheckoutParam, ref spErr, ref checkoutDict);
                        result = result + temp;
                    }
                }

            }
            catch (SoapException ex)
            {
                SPUtility.AddSoapExceptionToLogFile(Repository, ex);
                SPUtility.AddMsgToSPError(ref spErr, serverFileName, ex.Detail.InnerText);
            }
            catch (Exception ex)
            {
                SPUtility.AddExceptionToLogFile(Repository, ex);
                SPUtility.AddMsgToSPError(ref spErr, serverFileName, ex.Message);
            }
            return result;
        }

        /// <summary>
        /// Get the server url of the current object.
        /// </summary>
        /// <returns></returns>
        private string GetObjServerSideUrl()
        {
            // Sites and lists store a full URL in Url; folders and documents store a path relative
            // to ServerUrl, joined to it with a slash.
            if (m_objType == SP_OBJECT_TYPE.SITE || m_objType == SP_OBJECT_TYPE.LIST)
            {
                return Url;
            }
            else
            {
                return Repository.ServerUrl + "/" + Url;
            }
        }

        /// <summary>
        /// Inverse of ServerPathForDepFile: the SPHost prefix is cut off by length, so the URL must
        /// start with SPHost, and the rest is placed under RepositoryLocation\Name with
        /// backslashes. SPHost followed by /Docs/a.fm becomes RepositoryLocation\Name\Docs\a.fm.
        /// </summary>
        public string GetLocalPathOfServerFile(string serverFileName)
        {
            serverFileName = serverFileName.Remove(0, m_objSPRepository.SPHost.Length);
            serverFileName = serverFileName.Replace("/", "\\");
            return m_objSPRepository.SPPreference.RepositoryLocation + "\\" + m_objSPRepository.Name + serverFileName;
        }
        /// <summary>
        /// Get the local path of the current object.
        /// </summary>
        /// <returns></returns>
        public string GetObjLocalPath()
        {
            // Same mapping applied to this object's server URL. It assumes that URL starts with
            // SPHost; Remove throws when the URL is shorter.
            string localPath = GetObjServerSideUrl();
            localPath = localPath.Remove(0, m_objSPRepository.SPHost.Length);
            localPath = localPath.Replace("/", "\\");
            return m_objSPRepository.SPPreference.RepositoryLocation + "\\" + m_objSPRepository.Name + localPath;
        }

        /// <summary>
        /// Get the local path of the current object.
        /// </summary>
        /// <returns></returns>
        public string GetObjLocalViewOnlyPath()
        {
            // Same mapping rooted at the view-only location instead of the repository name.
            string localPath = GetObjServerSideUrl();
            localPath = localPath.Remove(0, m_objSPRepository.SPHost.Length);
            localPath = localPath.Replace("/", "\\");
            return m_objSPRepository.SPPreference.RepositoryLocation + "\\" + m_objSPRepository.ViewOnlyLocation + localPath;            
        }

        /// <summary>
        /// Cuts at the last backslash, so a\b\c.fm gives a\b; a name with no backslash is returned
        /// whole.
        /// </summary>
        protected string ExtractDirName(string fullFileName)
        {
            int fileNameIndex = fullFileName.LastIndexOf(@"\");
            if (fileNameIndex > -1)
            {
                return fullFileName.Substring(0, fileNameIndex);
            }
            else
            {
                return fullFileName;
            }
        }

        /// <summary>
        /// Update the local disk to match the object on the repository.
        /// </summary>
        public void UpdateLocalDiskInfo()
        {
            // Containers get their own mirror directory, and documents get the directory that will
            // hold them. CreateDirectory also creates any missing parents.
            string strDirName;

            if (m_objType == SP_OBJECT_TYPE.FOLDER || m_objType == SP_OBJECT_TYPE.SITE || m_objType == SP_OBJECT_TYPE.LIST )
            {
                strDirName = GetObjLocalPath();
                if (!System.IO.Directory.Exists(strDirName))
                {
                    System.IO.Directory.CreateDirectory(strDirName);
                }
            }
            else
            {
                // Extract directory of file and create directory for that file as base
                strDirName = GetObjLocalPath();
                strDirName = ExtractDirName(strDirName);

                if (!System.IO.Directory.Exists(strDirName))
                {
                    System.IO.Directory.CreateDirectory(strDirName);
                }
            }
        }



        /// <summary>
        /// Build search expressions to a specific xml query form.
        /// </summary>
        /// <param name="spSearchExpressionSet"></param>
        /// <returns></returns>
        private SPSimpleExpressionValue BuildExpressionSet(ISPSearchExpressionSet spSearchExpressionSet, string listType)
        {
            // Turns an expression set into one CAML condition, recursing into nested sets. Null
            // expressions give null, and a set with no usable expression gives an empty value,
            // which callers treat as no condition.
            ISPSearchExpressions expressions = spSearchExpressionSet.Expressions;
            if (expressions != null)
            {
                string expStr = String.Empty;
                foreach (ISPSearchExpression expression in expressions)
                {
                    string qOneLevelStr = String.Empty;
                    // Declared inside the loop, so the AND forced for a full-text expression
                    // applies only to that expression's step.
                    SP_SEARCH_EXPRESSION_SET_OPERATOR joinOperator = spSearchExpressionSet.Operator;

                    if (expression is ISPSearchExpressionSet)
                    {
                        ISPSearchExpressionSet set = (ISPSearchExpressionSet)expression;
                        SPSimpleExpressionValue spVal       = this.BuildExpressionSet(set, listType);
                        if (spVal != null)
                        {
                            // The nested set's result, already joined with its own operator.
                            qOneLevelStr               = spVal.Value;
                        }
                    }
                    else if (expression is ISPPropertySearchExpression)
                    {
                        ISPPropertySearchExpression pExp = (ISPPropertySearchExpression)expression;
                        SPSimpleExpressionValue spVal    = this.BuildPropertyExpression(pExp, listType);
                        if (spVal != null)
                        {
                            qOneLevelStr += spVal.Value;                       
                        }
                    }

                    else if (expression is ISPFullTextSearchExpression)
                    {
                         ISPFullTextSearchExpression textExp   = (ISPFullTextSearchExpression)expression;
                         // A full-text expression becomes CONTAINS on the name attribute.
                         ISPSearchCondition condition   = new SPSearchCondition(SP_SEARCH_CONDITION.CONTAINS, String.Empty);
                         ISPSimpleExpressionValue simpleValue = new SPSimpleExpressionValue(textExp.AttributeValue);
                         SPPropertySearchExpression newExp = new SPPropertySearchExpression(this.GetNameAttribute(), condition, simpleValue);
                         SPSimpleExpressionValue spVal     = this.BuildPropertyExpression(newExp, listType);                        
                         if(spVal != null)
                         {
                             qOneLevelStr = spVal.Value;
                             joinOperator = SP_SEARCH_EXPRESSION_SET_OPERATOR.AND;
                         }
                    }
                    // CAML And and Or take two operands, so each expression is wrapped with the
                    // text built so far in one element of the set's operator.
                    if (!String.IsNullOrEmpty(qOneLevelStr))
                    {
                        // Each new condition is placed in front of the text so far. With OR and
                        // conditions a, b and c, the text becomes a, then Or(b a), then Or(c Or(b
                        // a)), where each Or is the element named by SPConstants.SearchOpOr.
                        expStr = String.IsNullOrEmpty(expStr) ? qOneLevelStr : BuildOperatorString(joinOperator) + qOneLevelStr + expStr + EndBuildOperatorString(joinOperator);
                    }
                }
                return new SPSimpleExpressionValue(expStr);
            }

            
            return null;
        }

        /// <summary>
        /// Opening CAML element for a condition; LATER_THAN and EARLIER_THAN map to greater than
        /// and less than. DATE_RANGES_OVERLAP and unknown conditions give an empty string.
        /// </summary>
        private string  ConditionStr(ISPSearchCondition searchCondition)
        {
            string condStr = string.Empty;
            switch (searchCondition.Condition)
            {
                case SP_SEARCH_CONDITION.IS_NULL:
                    condStr = "<IsNull>";
                    break;
                case SP_SEARCH_CONDITION.IS_NOT_NULL:
                    condStr = "<IsNotNull>";
                    break;
               case SP_SEARCH_CONDITION.EQUALS:
                    condStr = "<Eq>";
                    break;
               case SP_SEARCH_CONDITION.DOES_NOT_EQUAL:
                    condStr = "<Neq>";
                    break;
                  case SP_SEARCH_CONDITION.GREATER_THAN:
                  case SP_SEARCH_CONDITION.LATER_THAN:
                    condStr = "<Gt>";
                    break;
                  case SP_SEARCH_CONDITION.GREATER_THAN_EQUAL:
                    condStr = "<Geq>";
                    break;
                   case SP_SEARCH_CONDITION.LESS_THAN:
                   case SP_SEARCH_CONDITION.EARLIER_THAN:
                    condStr = "<Lt>";
                    break;
                   case SP_SEARCH_CONDITION.LESS_THAN_EQUAL:
                    condStr = "<Leq>";
                    break;
                   case SP_SEARCH_CONDITION.CONTAINS:
                    condStr = "<Contains>";
                    break;
                  case SP_SEARCH_CONDITION.BEGINS_WITH:
                    condStr = "<BeginsWith>";
                    break;
            }
            return condStr;
        }
        
        /// <summary>
        /// Closing element matching ConditionStr case by case; the two switches must stay in step.
        /// </summary>
        private string  EndConditionStr(ISPSearchCondition searchCondition)
        {
            string condStr = string.Empty;
            switch (searchCondition.Condition)
            {
                case SP_SEARCH_CONDITION.IS_NULL:
                    condStr = "</IsNull>";
                    break;
                case SP_SEARCH_CONDITION.IS_NOT_NULL:
                    condStr = "</IsNotNull>";
                    break;
               case SP_SEARCH_CONDITION.EQUALS:
                    condStr = "</Eq>";
                    break;
               case SP_SEARCH_CONDITION.DOES_NOT_EQUAL:
                    condStr = "</Neq>";
                    break;
                  case SP_SEARCH_CONDITION.GREATER_THAN:
                  case SP_SEARCH_CONDITION.LATER_THAN:
                    condStr = "</Gt>";
                    break;
                  case SP_SEARCH_CONDITION.GREATER_THAN_EQUAL:
                    condStr = "</Geq>";
                    break;
                   case SP_SEARCH_CONDITION.LESS_THAN:
                   case SP_SEARCH_CONDITION.EARLIER_THAN:
                    condStr = "</Lt>";
                    break;
                   case SP_SEARCH_CONDITION.LESS_THAN_EQUAL:
                    condStr = "</Leq>";
                    break;
                   case SP_SEARCH_CONDITION.CONTAINS:
                    condStr = "</Contains>";
                    break;
                  case SP_SEARCH_CONDITION.BEGINS_WITH:
                    condStr = "</BeginsWith>";
                    break;
            }
            return condStr;
        }

        /// <summary>
        /// Unknown operators give an empty string, as they do in BuildOperatorString.
        /// </summary>
        private string  EndBuildOperatorString(SP_SEARCH_EXPRESSION_SET_OPERATOR spOperator)
        {
            string opStr = String.Empty;
            switch (spOperator)
            {
                case SP_SEARCH_EXPRESSION_SET_OPERATOR.AND:
                    opStr = "</" + SPConstants.SearchOpAnd + ">";
                    break;
                case SP_SEARCH_EXPRESSION_SET_OPERATOR.OR:
                    opStr = "</" + SPConstants.SearchOpOr + ">";
                    break;
            }
            return opStr;
        }

        /// <summary>
        /// The element names come from SPConstants.SearchOpAnd and SearchOpOr.
        /// </summary>
        private string  BuildOperatorString(SP_SEARCH_EXPRESSION_SET_OPERATOR spOperator)
        {
            string opStr = String.Empty;
            switch (spOperator)
            {
                case SP_SEARCH_EXPRESSION_SET_OPERATOR.AND:
                    opStr = "<" + SPConstants.SearchOpAnd + ">";
                    break;
                case SP_SEARCH_EXPRESSION_SET_OPERATOR.OR:
                    opStr = "<" + SPConstants.SearchOpOr + ">";
                    break;
            }
            return opStr;
        }

        /// <summary>
        /// Build up xml property value pair for a specific xml query form
        /// </summary>
        /// <param name="objPropertySearchExpression"></param>
        /// <returns></returns>
        private SPSimpleExpressionValue BuildPropertyExpression(ISPPropertySearchExpression objPropertySearchExpression, string listType)
        {
            // Builds the CAML comparison for one property. The column name and value type are
            // looked up by the attribute's Title in the document or image library dictionaries;
            // any other list type leaves both empty.
            string attrName = String.Empty;
            string attrType = String.Empty;            
            string listTypeDef = SPUtility.GetLibraryBaseTemplateType(listType, Repository.SPPreference.DitaExchangeConnection);
            if (String.Compare(listTypeDef, SPConstants.DocLibName) == 0)
            {
                if (Repository.SPPreference.DitaExchangeConnection)
                {
                    SPConstants.DitaExchangeDocLibAttrNameDic.TryGetValue(objPropertySearchExpression.Attribute.Title, out attrName);
                }
                else
                {
                    SPConstants.DocLibAttrNameDic.TryGetValue(objPropertySearchExpression.Attribute.Title, out attrName);
                }
                SPConstants.DocLibAttrTypeDic.TryGetValue(objPropertySearchExpression.Attribute.Title, out attrType);
            }
            if (String.Compare(listTypeDef, SPConstants.ImageLibName) == 0)
            {
                if (Repository.SPPreference.DitaExchangeConnection)
                {
                    SPConstants.DitaExchangeImageLibAttrNameDic.TryGetValue(objPropertySearchExpression.Attribute.Title, out attrName);
                }
                else
                {
                    SPConstants.ImageLibAttrNameDic.TryGetValue(objPropertySearchExpression.Attribute.Title, out attrName);
                }
                SPConstants.ImageLibAttrTypeDic.TryGetValue(objPropertySearchExpression.Attribute.Title, out attrType);
            }
            // A null AttributeValue gives null, even for IS_NULL and IS_NOT_NULL, which do not use
            // the value.
            if (objPropertySearchExpression.AttributeValue != null)
            {
                string output = String.Empty;
                switch (objPropertySearchExpression.Condition.Condition)
                {
                    case SP_SEARCH_CONDITION.IS_NULL:
                    case SP_SEARCH_CONDITION.IS_NOT_NULL:
                        output = ConditionStr(objPropertySearchExpression.Condition) + "<FieldRef Name='" + attrName + "' />" + 
                            EndConditionStr(objPropertySearchExpression.Condition);
                        break;
                    case SP_SEARCH_CONDITION.CONTAINS:
                    case SP_SEARCH_CONDITION.EQUALS:
                    case SP_SEARCH_CONDITION.DOES_NOT_EQUAL:
                    case SP_SEARCH_CONDITION.GREATER_THAN:
                    case SP_SEARCH_CONDITION.GREATER_THAN_EQUAL:
                    case SP_SEARCH_CONDITION.LESS_THAN:
                    case SP_SEARCH_CONDITION.LESS_THAN_EQUAL:
                    case SP_SEARCH_CONDITION.BEGINS_WITH:
                        // Date columns get IncludeTimeValue='False', so only the date part is
                        // compared, and values are escaped by SPUtility.CleanStrForXmlQuery.
                        // EQUALS on column C of type T with value v gives <Eq><FieldRef Name='C'
                        // /><Value Type= 'T'>v</Value></Eq>.
                        if (String.Compare(attrType, "DateTime") == 0)
                        {
                            output = ConditionStr(objPropertySearchExpression.Condition) + "<FieldRef Name='" + attrName + "' /><Value  IncludeTimeValue='False' Type='DateTime'>" + SPUtility.CleanStrForXmlQuery(objPropertySearchExpression.AttributeValue.Value) + "</Value>" +
                                EndConditionStr(objPropertySearchExpression.Condition);
                        }
                        else
                        {
                            output = ConditionStr(objPropertySearchExpression.Condition) + "<FieldRef Name='" + attrName + "' /><Value Type= '" + attrType + "'>" + SPUtility.CleanStrForXmlQuery(objPropertySearchExpression.AttributeValue.Value) + "</Value>" +
                                EndConditionStr(objPropertySearchExpression.Condition);
                        }
                        break;
                    case SP_SEARCH_CONDITION.EARLIER_THAN:
                    case SP_SEARCH_CONDITION.LATER_THAN:
                    // DATE_RANGES_OVERLAP has no element in ConditionStr, so its output is the
                    // FieldRef and Value with no wrapping element.
                    case SP_SEARCH_CONDITION.DATE_RANGES_OVERLAP:
                        output = ConditionStr(objPropertySearchExpression.Condition) + "<FieldRef Name='" + attrName + "' /><Value  IncludeTimeValue='False' Type='DateTime'>" + SPUtility.CleanStrForXmlQuery(objPropertySearchExpression.AttributeValue.Value) + "</Value>" +
                                EndConditionStr(objPropertySearchExpression.Condition);
                        break;
                }
  
                // Conditions not handled above give an empty value, not null.
                return new SPSimpleExpressionValue(output);
            }

            return null;
        }

        /// <summary>
        /// Reads all matching items of a list page by page, up to LibraryChildrenFetchCount rows
        /// per request, and appends the converted objects to listObjects. siteUrl, when given,
        /// replaces this object's web as the target.
        /// </summary>
        private void GetListObjectsForSetting(string ListName, string ListType, string query, string queryOptionsFields, out ArrayList listObjects, string siteUrl = null)
        {
            listObjects     = new ArrayList();
            string fields = SPUtility.GetAllViewFieldsForList(ListName, ListType, this.Repository);
            // A list type with no view fields returns an empty list without making a request.
            if (String.IsNullOrEmpty(fields))
            {
                return;
            }
            string viewFields = "<ViewFields>" + fields + "</ViewFields>";
            XmlNode prevValue = null;
            XmlDocument doc = new XmlDocument();
            XmlNode queryOptions = doc.CreateElement("QueryOptions");
            XmlNode node;
            do
            {
                if (prevValue != null)
                {
                    // After the first page, the position token from the last response is added as
                    // a Paging element, so the next request continues from there.
                    queryOptions.InnerXml = queryOptionsFields + "<Paging ListItemCollectionPositionNext='" + prevValue.InnerXml + "' />";
                }
                else
                {
                    queryOptions.InnerXml = queryOptionsFields;
                }
                node = this.Repository._listsRepository.GetListItems(siteUrl ?? Repository.GetWebUrlForUrl(GetObjServerSideUrl()).SiteUrl,
                                                    new NetworkCredential(this.Repository.UserName, this.Repository.Password, this.Repository.Domain),
                                                    ListName, null, query, viewFields, 
                                                    (this.Repository.SPPreference.LibraryChildrenFetchCount).ToString(),
                                                    queryOptions.OuterXml, null);
                // The loop ends when a response carries no position token or an empty one.
                prevValue = node.SelectSingleNode("//@ListItemCollectionPositionNext");
                SPUtility.GetObjectsFromWebServiceResult(Repository, node, ListName, ListType, true, listObjects);
            }
            while (prevValue != null && !String.IsNullOrEmpty(prevValue.InnerXml));
            // Logs the list id, this object's title and the number of items retrieved.
            SPUtility.AppendToLogFile(Repository, "FM list Id: " + ListName + ", Obj Title," + Title + " ,Items retrieved:" + listObjects.Count.ToString() + "\n");
        }
    }
}
