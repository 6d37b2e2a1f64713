/*
 * Represents one logged-in session against a SharePoint host. The constructor splits domain and
 * user, normalises the server URL and port, and calls the webs gateway with the credentials. It
 * then settles preferences and the log path, and collects the user's IDs on the site. Errors
 * during construction are logged and kept in LastSPError rather than thrown. The other methods
 * resolve URLs to lists and items through SOAP gateways taken from ServiceLocator, building a
 * NetworkCredential from the stored user, password and domain on each call. They memoise lookups
 * in per-instance dictionaries that are never emptied.
 */
namespace Adobe.FM.SharePoint.Connector
{
    using Adobe.FM.SharePoint.Connector.Gateway;
    using Adobe.FM.SharePoint.Connector.SiteDataService;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Net;
    using System.Net.Cache;
    using System.Web.Services.Protocols;
    using System.Xml;

    public class SPRepository : ISPRepository
    {
        /// <summary>
        /// Length of the port text plus its colon, set only for a non-80 port: "8080" gives 5. It
        /// stays 0 when there is no port or the port is 80.
        /// </summary>
        private int m_IPortLenght;
        /// <summary>
        /// Site user IDs whose LoginName ends with this account's login. Filled by
        /// setUserInformation and read by UserIsLoggedIn.
        /// </summary>
        private List<int> m_LUserIds;
        private SPError m_objLastError;
        /// <summary>
        /// Built on the first GetRepositoryRoot call and reused afterwards.
        /// </summary>
        private SPObject m_objRepRoot;
        private ISPRepositoryPreference m_objSPRepositoryPreference = null;
        private string m_strDomainName = string.Empty;
        /// <summary>
        /// Starts under the user data path. Once preferences are known, the constructor moves it
        /// under RepositoryLocation.
        /// </summary>
        public string m_strLogFilePath;
        private string m_strPassword = string.Empty;
        private string m_strPort = string.Empty;
        private string m_strRepositoryName = string.Empty;
        private string m_strServer = string.Empty;
        private string m_strSharePointHost = string.Empty;
        private string m_strUserDisplayName = string.Empty;
        private string m_strUserName = string.Empty;
        /// <summary>
        /// The gateways are resolved once in the constructor and shared by every call on this
        /// instance.
        /// </summary>
        public readonly ISharePointWebsServiceGateway _webRepository;
        public readonly ISharePointPeopleServiceGateway _peopleRepository;
        public readonly ISharePointSiteDataServiceGateway _siteDataRepository;
        public readonly ISharePointListsServiceGateway _listsRepository;
        public readonly ISharePointVersionsServiceGateway _versionsRepository;
        public readonly ISharePointUserGroupServiceGateway _UserGroupRepository;

        /// <summary>
        /// Maps a site URL without a trailing slash to a case-insensitive map from list URL name to
        /// list internal name.
        /// </summary>
        public Dictionary<string, Dictionary<string, string>> m_dicListIds;
        /// <summary>
        /// Holds only list IDs flagged through AddToDictionaryListHasDepProp. The bool value is
        /// always true.
        /// </summary>
        private Dictionary<string, bool> m_dicListHasDepProp;
        /// <summary>
        /// Maps an exact file URL string to its resolved web URL. Only non-null results are stored.
        /// </summary>
        public Dictionary<string, SPWebUrl> m_dicWebUrls;
        /// <summary>
        /// Maps a list ID to its default attributes.
        /// </summary>
        public Dictionary<string, ISPListAttributes> m_dicListDefaultAttributes;

        public SPRepository(string strRepositoryName, string strServerName, string strUserName, string strPassword, string strDomainName, ISPRepositoryPreference spRepPreference)
        {
            // Construction starts with no error, so a non-null LastSPError afterwards comes from
            // this constructor.
            this.ClearLastError();
            strServerName = strServerName.TrimEnd('/');

            // Resolved outside the try, so a resolution failure escapes the constructor instead of
            // becoming LastSPError.
            _webRepository = ServiceLocator.Resolve<ISharePointWebsServiceGateway>();
            _peopleRepository = ServiceLocator.Resolve<ISharePointPeopleServiceGateway>();
            _siteDataRepository = ServiceLocator.Resolve<ISharePointSiteDataServiceGateway>();
            _listsRepository = ServiceLocator.Resolve<ISharePointListsServiceGateway>();
            _versionsRepository = ServiceLocator.Resolve<ISharePointVersionsServiceGateway>();
            _UserGroupRepository = ServiceLocator.Resolve<ISharePointUserGroupServiceGateway>();
          
            // Gives the log a location before preferences exist, so early failures can still be
            // written.
            m_strLogFilePath = SPUtility.GetUserDataPath() + "\\SpLog.txt";
            try
            {
                if (string.IsNullOrEmpty(strDomainName))
                {
                    if (strUserName.IndexOf('\\') > 0)
                    {
                        this.m_strDomainName = strUserName.Substring(0, strUserName.IndexOf('\\'));
                        this.m_strUserName = strUserName.Substring(strUserName.IndexOf('\\') + 1);
                    }
                    else
                    {
                        this.m_strUserName = strUserName;
                    }
                }
                else
                {
                    this.m_strDomainName = strDomainName;
                    this.m_strUserName = strUserName;
                }

                this.m_strServer = SPUtility.GetServerUrl(strServerName);
                this.m_strPort = SPUtility.GetPortFromServer(this.m_strServer);
                if (!string.IsNullOrEmpty(this.m_strPort))
                {
                    if (int.Parse(this.m_strPort) == 80)
                    {
                        string[] urlParts = strServerName.Split(new char[] { ':' });
                        urlParts[2] = urlParts[2].Remove(0, 2);
                        strServerName = string.Join(":", urlParts, 0, 2) + urlParts[2];
                        this.m_strPort = string.Empty;
                        // Drops the last three characters of ServerUrl, the width of ":80".
                        this.m_strServer = this.m_strServer.Substring(0, this.m_strServer.Length - 3);
                    }
                    else
                    {
                        this.m_IPortLenght = (this.m_strPort + ":").Length;
                    }
                }

                // Credentials and names are stored before the early return, so a session without a
                // repository name still carries them.
                this.m_strPassword = strPassword;
                this.m_strRepositoryName = strRepositoryName;
                this.m_strSharePointHost = strServerName;
                // With no repository name, the constructor stops here. No server call is made, the
                // user IDs stay unset, preferences are left null for SPPreference to create
                // lazily, and the final log line is skipped.
                if (string.IsNullOrEmpty(strRepositoryName))
                {
                    return;
                }

                // The result is discarded. Any exception from this call is recorded below as
                // AUTHENTICATION_FAILED.
                this._webRepository.GetWebCollection(strServerName, new NetworkCredential(this.m_strUserName, this.m_strPassword, this.m_strDomainName));
                // The caller's preference object is kept by reference and changed in place: an
                // empty location becomes the user data path, and a zero strategy becomes
                // NEXT_MINOR.
                if (spRepPreference != null)
                {
                    this.m_objSPRepositoryPreference = spRepPreference;
                    if (string.IsNullOrEmpty(spRepPreference.RepositoryLocation))
                    {
                        this.m_objSPRepositoryPreference.RepositoryLocation = SPUtility.GetUserDataPath();
                    }

                    if (spRepPreference.VersionStrategyForExistingObjectOnUpload == 0)
                    {
                        spRepPreference.VersionStrategyForExistingObjectOnUpload = SP_VERSIONING_STRATEGY.NEXT_MINOR;
                    }
                }
                else
                {
                    this.m_objSPRepositoryPreference = new SPRepositoryPreference();
                    this.m_objSPRepositoryPreference.RepositoryLocation = SPUtility.GetUserDataPath();
                }

                // Only reached after preferences are set, so the log now follows
                // RepositoryLocation.
                this.m_strLogFilePath = this.SPPreference.RepositoryLocation + @"\SpLog.txt";

                // setUserInformation rethrows its errors, so a failed user lookup also ends in the
                // catch blocks below.
                this.setUserInformation();
            }
            catch (SoapException exception)
            {
                SPUtility.AddSoapExceptionToLogFile(this, exception);
                // SOAP faults keep the detail text and other exceptions keep their message. Both
                // are classed as AUTHENTICATION_FAILED whatever the cause.
                this.m_objLastError = new SPError(SPS_ERROR.AUTHENTICATION_FAILED, string.Empty, exception.Detail.InnerText);
            }
            catch (Exception exception)
            {
                SPUtility.AddExceptionToLogFile(this, exception);
                this.m_objLastError = new SPError(SPS_ERROR.AUTHENTICATION_FAILED, string.Empty, exception.Message);
            }

            // Runs after a caught failure as well, but not after the early return above.
            SPUtility.AppendToLogFile(this, "Logging The Data.\n Login Created with Name:" + this.m_strUserName);
        }

        public void CleanCache()
        {
            // Deletes RepositoryLocation\<Name>_viewOnly, for example ...\Repo_viewOnly for a
            // repository named "Repo". It reads the field directly rather than SPPreference.
            SPUtility.ForcedDeleteDirectory(this.m_objSPRepositoryPreference.RepositoryLocation + @"\" + this.ViewOnlyLocation);
        }

        /// <summary>
        /// Memoises the web URL per exact fileUrl string. A null result is not cached, so the same
        /// URL is resolved again on the next call.
        /// </summary>
        public SPWebUrl GetWebUrlForUrl(string fileUrl)
        {
            SPWebUrl swu;
            if ((this.m_dicWebUrls != null) && this.m_dicWebUrls.ContainsKey(fileUrl))
            {
                this.m_dicWebUrls.TryGetValue(fileUrl, out swu);
            }
            else
            {
                if (this.m_dicWebUrls == null)
                {
                    this.m_dicWebUrls = new Dictionary<string, SPWebUrl>();
                }

                swu = SPUtility.GetSPWebUrl(this, fileUrl);
                if (swu != null)
                {
                    this.m_dicWebUrls.Add(fileUrl, swu);
                }
            }

            return swu;
        }

        /// <summary>
        /// Clears LastSPError first. The path is trimmed of trailing slashes and mapped to its web.
        /// Null is returned when no web or file part is found.
        /// </summary>
        public ISPObject GetObjectOnRepPath(string strPath)
        {
            ArrayList list = null;
            this.ClearLastError();
            string listId = string.Empty;
            strPath = strPath.TrimEnd('/');
            SPWebUrl webUrlForUrl = this.GetWebUrlForUrl(strPath);
            if ((webUrlForUrl == null) || string.IsNullOrEmpty(webUrlForUrl.FileUrl))
            {
                return null;
            }

            // A FileUrl with no slash, or only a leading one, names a list itself. The site's
            // lists are scanned for one whose Url equals the path exactly, with a case-sensitive
            // compare.
            if (webUrlForUrl.FileUrl.IndexOf("/") <= 0)
            {
                list = SPUtility.GeListObjectsInSite(this, webUrlForUrl.SiteUrl);
                foreach (SPObject listObject in list)
                {
                    if (string.Compare(listObject.Url, strPath) == 0)
                    {
                        return listObject;
                    }
                }

                return null;
            }

            listId = SPUtility.GetListIdFromDocUrl(this, strPath, webUrlForUrl);
            if (string.IsNullOrEmpty(listId))
            {
                return null;
            }

            string fileRef = strPath.Substring(this.m_strServer.Length + 1);
            string condition = "<Eq><FieldRef Name='FileRef'/><Value Type='Lookup'>" + SPUtility.CleanStrForXmlQuery(fileRef) + @"</Value></Eq>";
            string query = "<Query><Where>" + condition + "</Where></Query>";
            // RecursiveAll scope makes the query search items in subfolders as well, not only at
            // the top level of the list.
            string queryOptions = "<QueryOptions><ViewAttributes Scope='RecursiveAll'/></QueryOptions>";
            try
            {
                string listType = SPUtility.GetListType(this, listId, webUrlForUrl.SiteUrl);
                string viewFields = "<ViewFields>" + SPUtility.GetAllViewFieldsForList(listId, listType, this) + "</ViewFields>";
                XmlNode listItems = this._listsRepository.GetListItems(webUrlForUrl.SiteUrl, new NetworkCredential(this.UserName, this.Password, this.Domain), listId, null, query, viewFields, null, queryOptions, null);
                list = new ArrayList();
                // Matching items are appended to list. Errors are logged and rethrown to the
                // caller.
                SPUtility.GetObjectsFromWebServiceResult(this, listItems, listId, listType, list);
            }
            catch (SoapException exception)
            {
                SPUtility.AddSoapExceptionToLogFile(this, exception);
                throw exception;
            }
            catch (Exception exception)
            {
                SPUtility.AddExceptionToLogFile(this, exception);
                throw exception;
            }

            // Returns the item only when exactly one matched. Zero or several matches give null.
            if (list.Count == 1)
            {
                return (SPObject)list[0];
            }

            return null;
        }

        /// <summary>
        /// Created on the first call and cached, even when the title lookup fails. In that case the
        /// placeholder title SubsiteDummyTitle stays and is not looked up again.
        /// </summary>
        public ISPObject GetRepositoryRoot()
        {
            if (this.m_objRepRoot == null)
            {
                _sWebMetadata webData = null;
                _sWebWithTime[] subWebs = null;
                _sListWithTime[] lists = null;
                _sFPUrl[] fpUrls = null;
                this.m_objRepRoot = new SPObject(this, SP_OBJECT_TYPE.SITE, this.SPHost);
                try
                {
                    string roles;
                    ArrayOfString roleUsers;
                    ArrayOfString roleGroups;
                    this._siteDataRepository.GetWeb(this.SPHost, new NetworkCredential(this.UserName, this.Password, this.Domain), out webData, out subWebs, out lists, out fpUrls, out roles, out roleUsers, out roleGroups);
                    // Only the web's title is used from the GetWeb call. Every other out value is
                    // ignored.
                    this.m_objRepRoot.Title = webData.Title;
                }
                catch (SoapException exception)
                {
                    SPUtility.AddSoapExceptionToLogFile(this, exception);
                    this.m_objRepRoot.Title = SPConstants.SubsiteDummyTitle;
                }
                catch (Exception exception)
                {
                    SPUtility.AddExceptionToLogFile(this, exception);
                    this.m_objRepRoot.Title = SPConstants.SubsiteDummyTitle;
                }

                // The root URL is the host string as adjusted in the constructor, with ":80"
                // removed when that port was given.
                this.m_objRepRoot.Url = this.m_strSharePointHost;
                this.m_objRepRoot.UpdateLocalDiskInfo();
            }

            return this.m_objRepRoot;
        }

        /// <summary>
        /// The site URL is trimmed of trailing slashes before lookup so it matches the keys
        /// AddListToDic stores. A cache miss falls through to AddListToDic. Any exception yields an
        /// empty string.
        /// </summary>
        public string GetListIdFromRepCache(string siteUrl, string strListUrlName)
        {
            string cachedListId;
            string listId;
            Dictionary<string, string> dictionary;
            try
            {
                siteUrl = siteUrl.TrimEnd('/');
                if ((this.m_dicListIds != null) && this.m_dicListIds.ContainsKey(siteUrl))
                {
                    dictionary = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                    this.m_dicListIds.TryGetValue(siteUrl, out dictionary);
                    // The inner maps are created with OrdinalIgnoreCase, so "docs" finds an entry
                    // stored as "Docs".
                    if (dictionary.ContainsKey(strListUrlName))
                    {
                        cachedListId = string.Empty;
                        dictionary.TryGetValue(strListUrlName, out cachedListId);
                        listId = cachedListId;
                    }
                    else
                    {
                        listId = this.AddListToDic(siteUrl, strListUrlName);
                    }
                }
                else
                {
                    listId = this.AddListToDic(siteUrl, strListUrlName);
                }
            }
            catch (Exception exception)
            {
                SPUtility.AddExceptionToLogFile(this, exception);
                listId = string.Empty;
            }

            return listId;
        }

        /// <summary>
        /// Expects siteUrl already trimmed, as GetListIdFromRepCache passes it. It fetches the
        /// site's lists and keeps only those whose base template maps to a library type under the
        /// current DitaExchange setting.
        /// </summary>
        private string AddListToDic(string siteUrl, string strListUrlName)
        {
            bool siteCached = false;
            Dictionary<string, string> dictionary = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            if ((this.m_dicListIds != null) && this.m_dicListIds.ContainsKey(siteUrl))
            {
                this.m_dicListIds.TryGetValue(siteUrl, out dictionary);
                siteCached = true;
            }

            _sList[] listArray;
            try
            {
                this._siteDataRepository.GetListCollection(siteUrl, new NetworkCredential(this.UserName, this.Password, this.Domain), out listArray);
                foreach (_sList list in listArray)
                {
                    if (!string.IsNullOrEmpty(SPUtility.GetLibraryBaseTemplateType(list.BaseTemplate, this.SPPreference.DitaExchangeConnection)))
                    {
                        string listName = SPUtility.GetListName(this, siteUrl, list.InternalName, list.DefaultViewUrl);
                        // Uses ==, a case-sensitive comparison, while later cache lookups ignore
                        // case.
                        if (listName == strListUrlName)
                        {
                            // Only the first matching list is cached, and a new site map is
                            // registered the first time. A list not found, or a failed call,
                            // returns an empty string and caches nothing, so the next call queries
                            // again.
                            dictionary.Add(strListUrlName, list.InternalName);
                            if (!siteCached)
                            {
                                if (this.m_dicListIds == null)
                                {
                                    this.m_dicListIds = new Dictionary<string, Dictionary<string, string>>();
                                }

                                this.m_dicListIds.Add(siteUrl, dictionary);
                            }

                            return list.InternalName;
                        }
                    }
                }
            }
            catch (SoapException exception)
            {
                SPUtility.AddSoapExceptionToLogFile(this, exception);
            }
            catch (Exception exception)
            {
                SPUtility.AddExceptionToLogFile(this, exception);
            }

            return string.Empty;
        }

        private void setUserInformation()
        {
            string loginName;
            if (string.IsNullOrEmpty(this.m_strDomainName))
            {
                string serverNameWithoutPortFromServer = SPUtility.GetServerNameWithoutPortFromServer(this.m_strServer);
                loginName = serverNameWithoutPortFromServer.Substring(serverNameWithoutPortFromServer.LastIndexOf('/') + 1) + "\\" + this.m_strUserName;
            }
            else
            {
                loginName = this.m_strDomainName + "\\" + this.m_strUserName;
            }

            try
            {
                bool plainNameFound = false;
                // Reset before the call, so if the lookup fails the list is empty and
                // UserIsLoggedIn returns false.
                this.m_LUserIds = new List<int>();
                XmlNode userCollectionFromSiteResult = this._UserGroupRepository.GetUserCollectionFromSite(this.SPHost, new NetworkCredential(this.UserName, this.Password, this.Domain));
                XmlDocument document = new XmlDocument();
                // The returned node's inner XML is loaded into a new document so the absolute
                // XPath below starts at a real root.
                document.LoadXml(userCollectionFromSiteResult.InnerXml);
                XmlNamespaceManager nsmgr = new XmlNamespaceManager(document.NameTable);
                nsmgr.AddNamespace("rs", @"http://schemas.microsoft.com/sharepoint/soap/directory/");
                SPUtility.AppendToLogFile(this, "Login initiated with Domain Name :" + this.m_strDomainName + " and User Name:" + this.m_strUserName);
                foreach (XmlNode node in document.SelectNodes("/rs:Users/rs:User", nsmgr))
                {
                    if (((node.Attributes["ID"] != null) && (node.Attributes["LoginName"] != null)) && node.Attributes["LoginName"].Value.EndsWith(loginName, true, CultureInfo.InvariantCulture))
                    {
                        this.m_LUserIds.Add(int.Parse(node.Attributes["ID"].Value));
                        if (!plainNameFound)
                        {
                            // The first match sets the display name. A later match whose Name has
                            // no '|' past position 0 replaces it and freezes it. With Names "a|b"
                            // then "Plain", the result is "Plain".
                            if (this.m_strUserDisplayName.Length == 0)
                            {
                                this.m_strUserDisplayName = node.Attributes["Name"].Value;
                            }
                            else if (node.Attributes["Name"].Value.IndexOf("|") <= 0)
                            {
                                this.m_strUserDisplayName = node.Attributes["Name"].Value;
                                plainNameFound = true;
                            }

                            SPUtility.AppendToLogFile(this, "User Login Successful with Name:" + node.Attributes["Name"].Value + "\n");
                        }
                    }
                }
            }
            catch (SoapException exception)
            {
                SPUtility.AddSoapExceptionToLogFile(this, exception);
                throw exception;
            }
            catch (Exception exception)
            {
                SPUtility.AddExceptionToLogFile(this, exception);
                throw exception;
            }
        }

        /// <summary>
        /// Linear scan over the IDs collected at login.
        /// </summary>
        public bool UserIsLoggedIn(int userId)
        {
            for (int i = 0; i < this.m_LUserIds.Count; i++)
            {
                if (userId == this.m_LUserIds[i])
                {
                    return true;
                }
            }

            return false;
        }

        public void AddToDictionaryListHasDepProp(string ListId)
        {
            if (this.m_dicListHasDepProp == null)
            {
                this.m_dicListHasDepProp = new Dictionary<string, bool>();
            }

            // Dictionary.Add throws ArgumentException if the same list ID is flagged twice.
            this.m_dicListHasDepProp.Add(ListId, true);
        }

        public bool IsListHasDepProp(string ListId)
        {
            return ((this.m_dicListHasDepProp != null) && this.m_dicListHasDepProp.ContainsKey(ListId));
        }

        /// <summary>
        /// Creates a default preference when none was set, for example after the constructor
        /// returned early.
        /// </summary>
        public ISPRepositoryPreference SPPreference
        {
            get
            {
                if (this.m_objSPRepositoryPreference == null)
                {
                    this.m_objSPRepositoryPreference = new SPRepositoryPreference();
                }

                return this.m_objSPRepositoryPreference;
            }
        }

        public string UserName
        {
            get
            {
                return this.m_strUserName;
            }
        }

        public string Password
        {
            get
            {
                return this.m_strPassword;
            }
        }

        public string SPHost
        {
            get
            {
                return this.m_strSharePointHost;
            }
        }

        public string Name
        {
            get
            {
                return this.m_strRepositoryName;
            }
        }

        public ISPError LastSPError
        {
            get
            {
                return this.m_objLastError;
            }
        }

        public string Domain
        {
            get
            {
                return this.m_strDomainName;
            }
        }

        public string UserDisplayName
        {
            get
            {
                return this.m_strUserDisplayName;
            }
        }

        /// <summary>
        /// Repository name plus "_viewOnly": "Repo" gives "Repo_viewOnly".
        /// </summary>
        public string ViewOnlyLocation
        {
            get
            {
                return this.m_strRepositoryName + "_viewOnly";
            }
        }

        public string Port
        {
            get
            {
                return this.m_strPort;
            }
        }

        public int PortLength
        {
            get
            {
                return this.m_IPortLenght;
            }
        }

        /// <summary>
        /// The value is dereferenced at once, so null throws. Like the constructor, it turns a zero
        /// strategy into NEXT_MINOR. The log path is not moved.
        /// </summary>
        public ISPRepositoryPreference RepositoryPreference
        {
            set
            {
                this.m_objSPRepositoryPreference = value;
                if (this.m_objSPRepositoryPreference.VersionStrategyForExistingObjectOnUpload == 0)
                {
                    this.m_objSPRepositoryPreference.VersionStrategyForExistingObjectOnUpload = SP_VERSIONING_STRATEGY.NEXT_MINOR;
                }
            }
        }

        public string ServerUrl
        {
            get
            {
                return this.m_strServer;
            }
        }

        public string LogFilePath
        {
            get
            {
                return m_strLogFilePath;
            }
        }

        /// <summary>
        /// Called from the constructor and GetObjectOnRepPath, so LastSPError reflects only the
        /// latest such call.
        /// </summary>
        private void ClearLastError()
        {
            this.m_objLastError = null;
        }

        /// <summary>
        /// Keeps the first attributes stored for a list ID and ignores later ones. An empty or null
        /// ID is ignored.
        /// </summary>
        public void AddAttributesToListDefaultAttribute(string listId, ISPListAttributes attributes)
        {
            if (string.IsNullOrEmpty(listId))
                return;
            if (this.m_dicListDefaultAttributes == null)
            {
                this.m_dicListDefaultAttributes = new Dictionary<string, ISPListAttributes>();
            }
            if (!this.m_dicListDefaultAttributes.ContainsKey(listId))
            {
                this.m_dicListDefaultAttributes.Add(listId, attributes);
            }
        }

        /// <summary>
        /// Returns null for an empty ID or a list with nothing stored.
        /// </summary>
        public ISPListAttributes GetListDefaultAttributes(string listId)
        {
            if (string.IsNullOrEmpty(listId))
                return null;
            if (this.m_dicListDefaultAttributes != null && this.m_dicListDefaultAttributes.ContainsKey(listId))
                return this.m_dicListDefaultAttributes[listId];
            return null;
        }

        /// <summary>
        /// Unlike AddAttributesToListDefaultAttribute, this replaces any existing entry, so the
        /// latest attributes win.
        /// </summary>
        public void RefreshAttributesToListDefaultAttribute(string listId, ISPListAttributes attributes)
        {
            if (string.IsNullOrEmpty(listId))
                return;
            if (this.m_dicListDefaultAttributes == null)
            {
                this.m_dicListDefaultAttributes = new Dictionary<string, ISPListAttributes>();
            }
            if (!this.m_dicListDefaultAttributes.ContainsKey(listId))
            {
                this.m_dicListDefaultAttributes.Add(listId, attributes);
            }
            else
            {
                this.m_dicListDefaultAttributes[listId] = attributes;
            }
        }
    }
}
