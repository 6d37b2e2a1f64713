/*
 * Static helpers that connect the connector's SharePoint web-service calls with a local file cache
 * and with the form the FM side expects for attributes, paths and errors. GetSPWebUrl first splits
 * a server file name into a site url and a site-relative file url. GetListIdFromDocUrl then turns
 * the first segment of that file url into a list id through the repository cache. List queries use
 * view fields built from the per-library column dictionaries, and GetObjectsFromWebServiceResult
 * turns each returned row into an SPObject. Dependency lists travel as delimiter-joined strings
 * and are stored beside local files in side files named with SPConstants.DepFileExtn appended.
 * Several service calls catch exceptions, log them through AddExceptionToLogFile or
 * AddSoapExceptionToLogFile, and return false, null or an empty value instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Net;
using System.IO;
using System.Xml;
using System.Collections;
using Adobe.FM.SharePoint.Connector.SiteDataService;

namespace Adobe.FM.SharePoint.Connector
{
    /// <summary>
    /// Holds no instance state; every member is static, and the two static dictionaries and the
    /// SPConstants tables are the only data the methods share.
    /// </summary>
    class SPUtility
    {
        /// <summary>
        /// Maps a library name to the type key used by the other lookups here.
        /// GetLibraryBaseTemplateType checks this table first. A list type that is neither a key
        /// here nor a DITA custom template gets no column dictionary, and the callers that check
        /// for that skip it or return nothing.
        /// </summary>
        public static Dictionary<string, string> ListTypeDict = new Dictionary<string, string>
        {
            {SPConstants.DocLibName, SPConstants.DocumentLibraryType},
            {SPConstants.ImageLibName, SPConstants.PictureLibraryType}
        };

        /// <summary>
        /// Maps each library type key to its fixed column-name dictionary; "Title", "ObjType",
        /// "UniqueId", "FileRef" and "CheckoutUser" are the keys later read from it. When
        /// GetObjectsFromWebServiceResult gets no list type, it walks these entries in order and
        /// adopts the first whose "Title" column appears on a row.
        /// </summary>
        public static Dictionary<string, Dictionary<string, string>> ListFieldDict = new Dictionary<string,Dictionary<string,string>>
        {
            {SPConstants.DocumentLibraryType, SPConstants.DocumentLibrary},
            {SPConstants.PictureLibraryType, SPConstants.ImageLibrary}
        };

        /// <summary>
        /// Returns the roaming application-data folder with a "SharePoint" subfolder, creating it
        /// on first use so callers can write into it at once. Directory.CreateDirectory also
        /// creates any missing parent folders.
        /// </summary>
        public static string GetUserDataPath()
        {
            string sFolder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            sFolder = Path.Combine(sFolder, "SharePoint");
            if (!Directory.Exists(sFolder))
            {
                Directory.CreateDirectory(sFolder);
            }
            return sFolder;
        }

        /// <summary>
        /// File.SetAttributes replaces the whole attribute set, so Hidden, Archive or any other
        /// flags on the file are dropped and only ReadOnly remains.
        /// </summary>
        public static void SetFileAsReadOnly(string file)
        {
            File.SetAttributes(file, FileAttributes.ReadOnly);
        }

        /// <summary>
        /// Clears only the ReadOnly bit and keeps every other attribute. DeleteLocalFile calls it
        /// first because File.Delete fails on a read-only file; File.GetAttributes throws if the
        /// file does not exist.
        /// </summary>
        public static void ResetFileAsReadOnly(string file)
        {
            if ((File.GetAttributes(file) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
            {
                File.SetAttributes(file, File.GetAttributes(file) & ~FileAttributes.ReadOnly);
            }
        }

        /* Get Attribute dictionary object*/
        public static Dictionary<SP_OBJECT_ATTRIBUTE, SP_LIST_FIELD_TYPE> GetAttributeDictionary()
        {
            // Hands back the shared SPConstants.AttributeDict instance itself, so a caller that
            // changes the returned dictionary changes it for every later caller.
            return SPConstants.AttributeDict;
        }

        /* Get the attributes in the List Attributes*/
        public static ISPListAttributes GetListSearchAttributes(SPRepository Repository, string ListId)
        {

            ISPListAttributes ActRetVAL = null;

            /* include any other attributes that is present in the List. But as of now no other attributes are implemented*/
            return ActRetVAL;
        }

        /// <summary>
        /// Creates one SPSearchCondition per entry of SPConstants.SearchConditionDict, in the
        /// dictionary's enumeration order, and wraps them in one object. With an empty table the
        /// result is a conditions object holding no entries.
        /// </summary>
        public static SPSearchConditions BuildListSearchConditions()
        {
            /* Build our Search Conditions for search */
            SPSearchConditions searchConditions = null;

            ArrayList searchConditionList = new ArrayList(); /* This is our Search condition list*/
            foreach (KeyValuePair<SP_SEARCH_CONDITION, string> searchCondDictIter in SPConstants.SearchConditionDict)
            {
                /* For Each of the attribute , they are mostly CEquals */
                SPSearchCondition newSearchCond = new SPSearchCondition(searchCondDictIter.Key, searchCondDictIter.Value);
                searchConditionList.Add(newSearchCond);
            }

            searchConditions = new SPSearchConditions(searchConditionList);

            return searchConditions;
        }

        /* this function gets the List ID which is needed for querying connector for attributes */
        public static string GetListIdFromDocUrl(SPRepository Repository, string serverFileName, SPWebUrl webUrl)
        {
            // The result is an empty string, not null, when there is no web url or file url.
            // Otherwise the list id comes from the repository cache, keyed by the site url and the
            // first path segment of the file url.
            if ((null == webUrl) || (string.IsNullOrEmpty(webUrl.FileUrl)))
            {
                return string.Empty;
            }

            /* Parse the file path to find the list name*/
            string ListPath = string.Empty;
            int pathSeperatorIndex = webUrl.FileUrl.IndexOf('/');
            // Example: FileUrl "Docs/Sub/a.doc" has its first '/' at index 3, so the list path is
            // "Docs". "a.doc" has no '/', and "/a.doc" has it at index 0; in both cases the whole
            // FileUrl is used as the list path.
            if (pathSeperatorIndex <= 0)
            {
                /* there could be no sub directories. */
                ListPath = webUrl.FileUrl;
            }
            else
            {
                ListPath = webUrl.FileUrl.Substring(0, webUrl.FileUrl.IndexOf('/'));
            }
            return Repository.GetListIdFromRepCache(webUrl.SiteUrl, ListPath);
        }

        public static SPWebUrl GetSPWebUrl(SPRepository Repository, string serverFileName)
        {
            SPWebUrl webUrl = null;

            // Determine the Site and File Url seperately.
            try
            {
                string strSiteName = string.Empty;
                string strFileName = string.Empty;
                // A new NetworkCredential is built from the repository's user name, password and
                // domain for each call. Every site-data and lists service call in this class uses
                // the same pattern.
                Repository._siteDataRepository.GetSiteAndWeb(Repository.SPHost, new NetworkCredential(Repository.UserName, Repository.Password, Repository.Domain),
                                                    serverFileName, out strSiteName, out strFileName);

                webUrl = new SPWebUrl();
                webUrl.SiteUrl = strFileName;
                if (serverFileName.Length > strFileName.Length)
                {
                    webUrl.FileUrl = serverFileName.Substring(strFileName.Length + 1);
                }
            }
            catch (System.Web.Services.Protocols.SoapException ex)
            {
                AddSoapExceptionToLogFile(Repository, ex);
                return null;
            }
            catch(Exception ex)
            {
                AddExceptionToLogFile(Repository, ex);
                return null;
            }
            return webUrl;
        }

        /* Remove the index from the attribute value. Present in case of Lookup and URL type Everything before in the
         * value would be the Index.
         * for eg. given value of the URL Type is as 3, '<a href=\"http://server.example:50001/Shared%20Documents/Document1.doc\">Document1.doc</a>'
         * We need to extract the value before the index, '<a href=\"http://server.example:50001/Shared%20Documents/Document1.doc\">Document1'
         * */

        public static string StripIndex(string str)
        {
            // Drops everything up to and including the first '#', so "3;#Report" becomes "Report",
            // and a value with no '#' is returned unchanged. Only the first '#' counts, so
            // "1;#a;#b" becomes "a;#b".
            int Ind = str.IndexOf("#"); /* dont send the index for lookup type */
            if (-1 < Ind)
            {
                str = str.Remove(0, Ind + 1);
            }
            return str;
        }

        public static int GetUserIdFromNodeValue(string nodeValue)
        {
            // Reads the number before the first ";#", so "12;#Some Name" gives 12. Without ";#"
            // the result stays -1. If the prefix is not a number, Int32.TryParse sets the result
            // to 0, so "x;#y" gives 0.
            int index = nodeValue.IndexOf(";#");
            int userId = -1;
            if (-1 < index)
            {
                nodeValue = nodeValue.Substring(0, index);
                Int32.TryParse(nodeValue, out userId);
            }

            return userId;
        }

        private static string GetLocalPathOfServerFile(SPRepository Repository, string serverFileName)
        {
            serverFileName = serverFileName.Remove(0, Repository.ServerUrl.Length);
            serverFileName = serverFileName.Replace("/", "\\");
            serverFileName = Repository.SPPreference.RepositoryLocation + "\\"+Repository.Name + serverFileName;

            return serverFileName;
        }
        
        public static void GetObjectsFromWebServiceResult(SPRepository Repository, XmlNode Result, string ListId, string listType, ArrayList aObjList)
        {
            GetObjectsFromWebServiceResult(Repository, Result, ListId, listType, false/*ditaExchangeAttributes*/, aObjList);
        }

        /* Divide the attribute value on the basis of seperator, combine the non-alternate pieces 
             * together by combining character. If HTML tag is encountered it would return, when 
             * dontSkipAlternate is set to false */
        static string GetAttributeValAfterSplitAtSeperator(string attributeVal, char[] seperator, char combiningChar, bool dontSkipAlternate)
        {
            // Splits on every separator character and counts only non-empty pieces, keeping the
            // 2nd, 4th and later even-numbered pieces unless dontSkipAlternate keeps them all.
            // Example with ';' and '#': "5;#Alpha;#7;#Beta" yields the pieces 5, Alpha, 7 and
            // Beta, so the result is "Alpha;Beta" with combiningChar ';'. With dontSkipAlternate
            // and ',' the same input gives "5,Alpha,7,Beta". Null or empty input gives an empty
            // string, and when no piece is kept the original value is returned.
            if (string.IsNullOrEmpty(attributeVal))
            {
                return string.Empty;
            }
            string[] strArray = attributeVal.Split(seperator);
            int count = 0;
            string parsedAttrib = string.Empty;
            foreach (String splitStr in strArray)
            {
                if (!string.IsNullOrEmpty(splitStr))
                {
                    if ((++count % 2) == 0 || dontSkipAlternate)
                    // to remove the params list in case the value was result of lookup
                    {
                        if (!string.IsNullOrEmpty(parsedAttrib))
                            parsedAttrib += combiningChar;
                        double doVal;
                        // Pieces that parse as a double are rewritten by double.ToString in the
                        // current culture, so "7.50" becomes "7.5" and a text piece like "1e3"
                        // becomes "1000".
                        if (double.TryParse(splitStr, out doVal))
                        {
                            parsedAttrib += doVal.ToString();
                        }
                        else
                        {
                            parsedAttrib += splitStr;
                        }
                    }
                }
            }

            if(!string.IsNullOrEmpty(parsedAttrib))
                attributeVal = parsedAttrib;	
            
            return attributeVal;
        }

        /// <summary>
        /// Converts a raw list field value into the form FM shows. Every type except LOOKUP first
        /// loses its "n;#" prefix through StripIndex. Lookup values keep the whole string because
        /// GetAttributeValAfterSplitAtSeperator discards the id pieces itself. Types not named in
        /// the switch are returned after that strip only.
        /// </summary>
        public static string TransformAttributeValueAccordingToFmInterpretation(SPListAttribute listAttribute, string attributeVal)
        {
            if (listAttribute.Type != SP_LIST_FIELD_TYPE.LOOKUP)
            {
                attributeVal = StripIndex(attributeVal);
            }

            double dValue;
            switch (listAttribute.Type)
            {
                case SP_LIST_FIELD_TYPE.BOOLEAN:
                    // Only the exact string "0" becomes "false"; anything else, including an empty
                    // value, becomes "true".
                    if (0 == string.Compare(attributeVal, "0"))
                    {
                        attributeVal = "false";
                    }
                    else
                    {
                        attributeVal = "true";
                    }
                    break;
                case SP_LIST_FIELD_TYPE.NUMBER:
                case SP_LIST_FIELD_TYPE.CURRENCY:
                case SP_LIST_FIELD_TYPE.CALCULATED:
                    // A value that does not parse as a number passes through unchanged; one that
                    // does is re-rendered, so "3.000" becomes "3".
                    if (double.TryParse(attributeVal, out dValue))
                    {
                        attributeVal = dValue.ToString();
                    }
                    break;
                case SP_LIST_FIELD_TYPE.LOOKUP:
                    // Example: "4;#North;#9;#South" becomes "North;South", since the ids sit at
                    // the odd positions and are dropped.
                    attributeVal = GetAttributeValAfterSplitAtSeperator(attributeVal, new char[] { ';', '#' }, ';', false);
                    break;
                case SP_LIST_FIELD_TYPE.CHECKBOX:
                    // A checkbox value has already lost its text up to the first '#', so
                    // ";#Red;#Blue;#" arrives here as "Red;#Blue;#". Every non-empty piece is
                    // kept, giving "Red,Blue".
                    attributeVal = GetAttributeValAfterSplitAtSeperator(attributeVal, new char[] { ';', '#' }, ',', true);
                    break;                
            }
            return attributeVal;
        }

        /// <summary>
        /// Turns each z:row of a list query result into an SPObject and appends it to aObjList,
        /// keeping the entries already there. The list type selects the column names. DITA handling
        /// is decided by Repository.SPPreference.DitaExchangeConnection.
        /// </summary>
        public static void GetObjectsFromWebServiceResult(SPRepository Repository, XmlNode Result, string ListId, string listType, bool ditaExchangeAttributes, ArrayList aObjList)
        {
            Dictionary<string, string> dictList;
            GetLibFixedAttrDictionaryForListType(listType, Repository.SPPreference.DitaExchangeConnection, out dictList); 
  
            // The early return applies only when a type was given but resolves to no column
            // dictionary. With an empty type the loop still runs and the dictionary is detected
            // from the rows.
            if(dictList == null && !string.IsNullOrEmpty(listType)) {
                return;
            }

            // Rows are matched by local name and namespace URI, so no XmlNamespaceManager is
            // needed and any prefix used in the response works.
            string RowPath = "//*[local-name() = 'data' and namespace-uri() = 'urn:schemas-microsoft-com:rowset']/*[local-name() = 'row' and namespace-uri() = '#RowsetSchema']";
            foreach (XmlNode xNode in Result.SelectNodes(RowPath))
            {
                //we don't know correct type at the time of creating repository
                // OR we don't have type - DITA exchange
                if (dictList == null)
                {
                    // Runs only while no dictionary is known. Once a row matches, the chosen
                    // dictionary and list type are reused for all later rows. Each candidate is
                    // tested by whether its "Title" column name appears as an attribute on the
                    // row, and the first match in ListFieldDict order wins.
                    String tmpFileRef = String.Empty;
                    foreach (KeyValuePair<string, Dictionary<string, string>> pair in ListFieldDict)
                    {
                        pair.Value.TryGetValue("Title", out tmpFileRef);
                        {
                            if (null != xNode.Attributes[tmpFileRef])
                            {
                                dictList = pair.Value;
                                listType = pair.Key;
                                break;
                            }
                        }
                    }
                }

                string objTypeStr = string.Empty;
                dictList.TryGetValue("ObjType", out objTypeStr);
                // The last character of the object-type column decides the kind: a value ending in
                // '1' makes a folder, and any other ending makes a simple document. For example,
                // "12;#1" gives a folder and "12;#0" a document.
                String scopeType = xNode.Attributes[objTypeStr].Value;
                if (scopeType != null)
                {
                    char charValue = scopeType[scopeType.Length - 1];
                    SPObject newObj = null;

                    if (charValue == '1')
                    {
                        dictList.TryGetValue("UniqueId", out objTypeStr);
                        // The unique id loses its "n;#" prefix before it becomes the object's id.
                        String folderUniqueId = StripIndex(xNode.Attributes[objTypeStr].Value);
                        newObj = new SPObject(Repository, SP_OBJECT_TYPE.FOLDER, folderUniqueId);
                    }
                    else
                    {
                        dictList.TryGetValue("UniqueId", out objTypeStr);
                        String simpleDocUniqueId = StripIndex(xNode.Attributes[objTypeStr].Value);
                        newObj = new SPObject(Repository, SP_OBJECT_TYPE.SIMPLE_DOCUMENT, simpleDocUniqueId);
                    }

                    dictList.TryGetValue("Title", out objTypeStr);
                    newObj.Title = xNode.Attributes[objTypeStr].Value;
                    dictList.TryGetValue("FileRef", out objTypeStr);
                    // The url also loses its "n;#" prefix, leaving the path that is joined to
                    // ServerUrl below to locate the local copy.
                    newObj.Url = StripIndex(xNode.Attributes[objTypeStr].Value);


                    dictList.TryGetValue("CheckoutUser", out objTypeStr);
                    XmlNode checkoutUserNode = xNode.Attributes[objTypeStr];
                    // IsLatestVersion is set to true for every row. Checkout state is set only
                    // when the checkout-user column is present on the row; otherwise the object's
                    // defaults stay.
                    newObj.IsLatestVersion = true;

                    if (null != checkoutUserNode)
                    {
                        newObj.Checked_Out_By = StripIndex(checkoutUserNode.Value);
                        newObj.IsCheckedOut = true;

                        // The user id is read from the raw value, the number before ";#", while
                        // Checked_Out_By above keeps the text after the first '#'. A value with no
                        // numeric prefix passes -1 or 0 to UserIsLoggedIn.
                        if (Repository.UserIsLoggedIn(GetUserIdFromNodeValue(checkoutUserNode.Value)))
                            newObj.CheckOutByMe = true;

                        string localPathOfServerFile = string.Empty; 
                        // Rebuilds the full server url so GetLocalPathOfServerFile can cut
                        // ServerUrl back off. If a dependency side file exists beside that local
                        // path, CheckOutDependents is set. Example: Url "Docs/a.fm" maps to
                        // "location\name\Docs\a.fm" with the dependency extension appended.
                        localPathOfServerFile = GetLocalPathOfServerFile(Repository, Repository.ServerUrl + "/" + newObj.Url) + SPConstants.DepFileExtn;
                        if (File.Exists(localPathOfServerFile))
                            newObj.CheckOutDependents = true;
                    }

                    if (Repository.SPPreference.DitaExchangeConnection)                    
                    {
                        // For DITA connections the custom attributes are rebuilt from scratch, one
                        // entry per default attribute of the list. Each value is read from the
                        // row's "ows_"-prefixed attribute and transformed for FM, or is an empty
                        // string when the row lacks it.
                        newObj.CustomAttributes.Clear();
                        // Iterate over all the list Attributes and stuff Attribute-Value pair in file-object
                        ISPListAttributes listAttributesObj = Repository.GetListDefaultAttributes(ListId);

                        foreach (SPListAttribute listAttributeIter in listAttributesObj)
                        {
                            string nodeValue = String.Empty;
                            if (xNode.Attributes["ows_" + listAttributeIter.Name] != null)
                            {
                                //Transform Attribute Value to reflect the interpretation as done by the FM
                                nodeValue = TransformAttributeValueAccordingToFmInterpretation(listAttributeIter, xNode.Attributes["ows_" + listAttributeIter.Name].Value);
                            }
                            newObj.CustomAttributes.Add(listAttributeIter.Name, nodeValue);
                        }
                    }

                    // ParentId holds the list id passed in, whichever folder the row sits in.
                    newObj.ParentId = ListId;
                    newObj.UpdateLocalDiskInfo();
                    newObj.ListType = listType;

                    aObjList.Add(newObj);
                }
            }
        }

        /// <summary>
        /// Returns the text after the first occurrence of findStr up to, but not including, the
        /// next CR LF, or to the end if none follows. The result is null when findStr is absent.
        /// Example: str "a=1\r\nb=2\r\n" with findStr "b=" gives "2".
        /// </summary>
        public static string ParseMetaInfoAndGetAttribute(string str, string findStr)
        {
            int index = str.IndexOf(findStr);
            int lineEnd = 0;
            if (-1 < index)
            {
                str = str.Remove(0, index + findStr.Length);
                lineEnd = str.IndexOf("\r\n"); //carriage return and line feed
                if (-1 < lineEnd)
                {
                    str = str.Remove(lineEnd);
                }
                return str;
            }
            return null;
        }

        /// <summary>
        /// Resolves RelativePathName against the folder of BasePathName, accepting '\' in either
        /// and normalising "..". Example on Windows: base "C:\x\y\a.fm" with relative "..\b.fm"
        /// gives "C:\x\b.fm". A rooted relative path replaces the base entirely, as Path.Combine
        /// does.
        /// </summary>
        public static string GetAbsoluteFileName(string BasePathName, string RelativePathName)
        {
            string basePathName = Path.GetDirectoryName(BasePathName.Replace('\\', Path.DirectorySeparatorChar));
            return Path.GetFullPath(Path.Combine(basePathName, RelativePathName.Replace('\\', Path.DirectorySeparatorChar)));
        }

        public static string WinRelPathToServerRelPath(string WinRelPath)
        {
            return WinRelPath.Replace(@"\", "/");
        }
        public static string ServerRelPathToWinRelPath(string WinRelPath)
        {
            return WinRelPath.Replace("/", @"\");
        }

        /* Return the Dependency File Name for a file*/
        public static string GetDependencyFileName(string LocalFileName)
        {
            // Appends the extension to the full file name rather than replacing its extension, so
            // "a.fm" gets a side file named "a.fm" plus the dependency extension.
            // WriteDepFileListToCachedMetaData and GetObjectsFromWebServiceResult build the same
            // name.
            return LocalFileName+SPConstants.DepFileExtn;
        }


        /*Create a Dependency Field. Get the fields of the List and see if Dependency Field is there or no, If so, then just return . else Add */
        public static bool CreateDepFieldOnList(SPRepository Repository, string ListId, SPWebUrl webUrl)
        {
            // Returns true when the list already has, or now has, the dependency field, and false
            // after a logged failure. The repository keeps a flag per list; a flagged list returns
            // at once with no service call. Otherwise the list's properties are fetched, and the
            // flag is set if the field is found or once UpdateList returns a non-null node.
            bool RetVal = false;

            bool SuccessFullyCreated = false;

            if (Repository.IsListHasDepProp(ListId))
            {
                return true;
            }

            try
            {
                _sListMetadata ListMetaData;
                _sProperty[] sProperties;
                // A null webUrl fails here inside the try and is reported through the general
                // catch, so the method logs it and returns false.
                Repository._siteDataRepository.GetList(webUrl.SiteUrl, new NetworkCredential(Repository.UserName, Repository.Password, Repository.Domain),
                                                        ListId, out ListMetaData, out sProperties);

                /*Iterate through the all the properties of the List*/
                foreach (_sProperty property in sProperties)
                {
                    // The match is case-sensitive and uses the property's internal name, not its
                    // title.
                    if (property.Name.Equals(SPConstants.DependencyFieldName))
                    {
                        /*The dependency field is already present in the List, So just ignore*/
                        RetVal = true;
                        SuccessFullyCreated = true;
                        if (Repository.IsListHasDepProp(ListId))
                        {
                            break;
                        }
                        else
                        {
                            Repository.AddToDictionaryListHasDepProp(ListId);
                        }
                        break;
                    }
                }

                if (!RetVal)
                {
                    /* There is no Dependency Field in the List, So just add it.
                     * Dependency field is of type Note field . and will contain the path of the file which this file depends. */
                    string newFieldToAdd = "<Fields><Method ID=\"1\"><Field Type=\"Note\" ColName =\"" + SPConstants.DependencyFieldName + "\" StaticName =\"" +
                                            SPConstants.DependencyFieldName + "\"  Name=\"" + SPConstants.DependencyFieldName + "\" DisplayName=\"" + SPConstants.DependencyFieldName +
                                            "\" FromBaseType=\"TRUE\"/></Method></Fields>";

                    // The field is added through the lists service in a single Method batch. Only
                    // a null response counts as failure; the contents of a non-null response are
                    // not inspected.
                    XmlNode updateListNode = Repository._listsRepository.UpdateList(webUrl.SiteUrl, new NetworkCredential(Repository.UserName, Repository.Password, Repository.Domain),
                                                                        ListId, null, newFieldToAdd, null, null, null);

                    if (null != updateListNode)
                    {
                        /* Successfully created the field */
                        SuccessFullyCreated = true;
                        if (!Repository.IsListHasDepProp(ListId))
                            Repository.AddToDictionaryListHasDepProp(ListId);
                    }
                }
            }
            catch (System.Web.Services.Protocols.SoapException ex)
            {
                AddSoapExceptionToLogFile(Repository, ex);
                SuccessFullyCreated = false;
            }
            catch (Exception ex)
            {
                AddExceptionToLogFile(Repository, ex);
                SuccessFullyCreated = false;
            } 

            return SuccessFullyCreated;
        }

        /// <summary>
        /// Splits at the last '/': "a/b/c.doc" returns "c.doc" and leaves fullPath as "a/b". A path
        /// with no '/' returns an empty string and leaves fullPath untouched. "/x" returns "x" and
        /// leaves fullPath empty.
        /// </summary>
        public static string GetLeafNodeOfPath(ref string fullPath)
        {
            /* Get the leaf Node of the name */
            int index = fullPath.LastIndexOf((char)'/');
            if (-1 >= index)
            {
                /* ideally we should not come here, as all the url are full path */
                return string.Empty;
            }

            /* get the last name */
            string leafName = fullPath.Substring(index + 1);

            /* update the fullPath, excluding leaf Node name */
            fullPath = fullPath.Remove(index);
            return leafName;
        }

        /// <summary>
        /// Creates a folder under the site-relative location that webUrl names. It returns true
        /// when the folder already exists or when the batch call completes without an exception,
        /// but the batch result itself is not read. It returns false for any empty input or after a
        /// logged exception.
        /// </summary>
        public static bool CreateFolder(SPRepository Repository, SPWebUrl webUrl, string folder)
        {
            /* This will lead us to List ID and Sever data (call it VicePath) path relative to Server Root url */
            string List_GUID = string.Empty;

            if (string.IsNullOrEmpty(webUrl.SiteUrl) || string.IsNullOrEmpty(webUrl.FileUrl) || string.IsNullOrEmpty(folder))
            {
                return false;
            }
            // The full server path is rebuilt from the two halves so that the list id, the
            // existence check and the server-relative RootFolder all come from one string.
            string serverFileName = webUrl.SiteUrl + '/' + webUrl.FileUrl;
            List_GUID = GetListIdFromDocUrl(Repository, serverFileName, webUrl);

            /* serverFilePath will be added with winFileName to get actual file path */
            string VP_ServerDataPath_relativeToRoot = serverFileName.Substring(Repository.ServerUrl.Length);

            // first check if folder is already present...
            if (IsFileExistsOnSPServer(Repository, serverFileName + '/' + folder))
                return true;
                        
            string batchCmd = "<Batch PreCalc='TRUE' OnError='Continue' RootFolder='" + EscapeCharForXml(VP_ServerDataPath_relativeToRoot) +
                                "'><Method ID='1' Cmd='New'><Field Name='ID'>New</Field><Field Name='FSObjType'>1</Field><Field Name='FileRef'>" +
                                EscapeCharForXml(VP_ServerDataPath_relativeToRoot + '/' + folder) + "</Field></Method></Batch>";

            try
            {
                Repository._listsRepository.UpdateListItems(webUrl.SiteUrl, new NetworkCredential(Repository.UserName, Repository.Password, Repository.Domain),
                                            List_GUID, batchCmd);
            }
            catch (System.Web.Services.Protocols.SoapException ex)
            {
                AddSoapExceptionToLogFile(Repository, ex);
                return false;
            }
            catch (Exception ex)
            {
                AddExceptionToLogFile(Repository, ex);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns true both when the file was missing and when it was deleted. A failure in
        /// File.Delete propagates as an exception rather than a false result.
        /// </summary>
        public static bool DeleteLocalFile(string localFileName)
        {
            if (false == File.Exists(localFileName))
            {
                return true;
            }

            SPUtility.ResetFileAsReadOnly(localFileName);

            File.Delete(localFileName);

            return true;
        }

        /// <summary>
        /// Returns the part of a default view url before the SPConstants.FormUrl match, without a
        /// leading '/'. The substring starts at 1 after a leading '/', and its length is the match
        /// index minus one, so a match at index 5 covers characters 1 to 4. With no match, or a
        /// match at index 0, the result is empty and both callers fall back to the list's root
        /// folder.
        /// </summary>
        public static string RemoveViewPathFromDefaultViewUrl(string DefaultViewUrl)
        {
            int startIndex = 0;
            int lastIndex = 0;
            /* remove the view path */
            if (DefaultViewUrl.IndexOf("/") == 0)
            {
                startIndex += 1; // skip "/" in the start
            }

            lastIndex = DefaultViewUrl.LastIndexOf(SPConstants.FormUrl);
            if (lastIndex > 0)
            {
                lastIndex--; // to skip the charcter before the /Forms/.*
            }
            else
            {
                return string.Empty;
            }
            return DefaultViewUrl.Substring(startIndex, lastIndex);
        }

        /* Get the List Folder name. Apply to all the top folders */
        public static string GetListRootFolder(SPRepository repository, string strSiteUrl, string strListName)
        {
            // The lists service response is read directly; a failed call throws to the caller, as
            // there is no catch here.
            XmlNode listNode = repository._listsRepository.GetList(strSiteUrl,
                                                            new NetworkCredential(repository.UserName, repository.Password, repository.Domain),
                                                            strListName);
            return listNode.Attributes[SPConstants.ListRootFolderAttr].Value;
        }

        /// <summary>
        /// Keeps only the last path segment of the list url, so "sites/a/Docs" gives "Docs". A
        /// value without '/' is returned whole, because LastIndexOf gives -1 and nothing is
        /// removed.
        /// </summary>
        public static string GetListName(SPRepository repository, string strSiteUrl, string strListName, string strDefaultViewUrl)
        {
            string listName = RemoveViewPathFromDefaultViewUrl(strDefaultViewUrl);

            if (string.IsNullOrEmpty(listName))
            {
                // Used when the default view url has no form path and
                // RemoveViewPathFromDefaultViewUrl therefore returns an empty string.
                listName = GetListRootFolder(repository, strSiteUrl, strListName);
            }
            return listName.Remove(0, listName.LastIndexOf("/") + 1);
        }

        /// <summary>
        /// Builds a ViewFields fragment with one FieldRef per column of the list type's dictionary,
        /// in the dictionary's enumeration order. The list type must resolve to a dictionary
        /// through GetLibAllAttrDictionaryForListType, because the result is enumerated directly.
        /// </summary>
        public static string GetViewFieldsForList(String listType, bool bIsDitaExchangeConnection)
        {
            Dictionary<SP_OBJECT_ATTRIBUTE, string> dictOfFieldType;
            GetLibAllAttrDictionaryForListType(listType, bIsDitaExchangeConnection, out dictOfFieldType);       
            string strRetVal = string.Empty;
            foreach (KeyValuePair<SP_OBJECT_ATTRIBUTE, string> dictIter in dictOfFieldType)
            {
                strRetVal += "<FieldRef Name=\"" + dictIter.Value.ToString() + "\"/>";
            }

            return strRetVal;
        }

        /// <summary>
        /// For DITA connections the fields are every default attribute of the list followed by each
        /// value of SPConstants.DxRequiredAttrDic, and names appearing in both are not removed.
        /// Otherwise they come from the list type's dictionary, and a type with no dictionary
        /// yields an empty string.
        /// </summary>
        public static string GetAllViewFieldsForList(String listId, String listType, SPRepository repository)
        {
            string allViewFields = string.Empty;
            ISPListAttributes listAttributesObj = null;

            Dictionary<SP_OBJECT_ATTRIBUTE, string> dictList;
            if (repository.SPPreference.DitaExchangeConnection)
            {
                listAttributesObj = repository.GetListDefaultAttributes(listId);

                foreach (SPListAttribute attrib in listAttributesObj)
                {
                    allViewFields += "<FieldRef Name=\"" + attrib.Name + "\"/>";
                }

                foreach (KeyValuePair<string, string> dxAttrMapping in SPConstants.DxRequiredAttrDic)
                {
                    allViewFields += "<FieldRef Name=\"" + dxAttrMapping.Value.ToString() + "\"/>";
                }
            }
            else
            {
                GetLibAllAttrDictionaryForListType(listType, repository.SPPreference.DitaExchangeConnection, out dictList);
                if (dictList == null)
                {
                    return allViewFields;
                }

                foreach (KeyValuePair<SP_OBJECT_ATTRIBUTE, string> dictIter in dictList)
                {
                    allViewFields += "<FieldRef Name=\"" + dictIter.Value.ToString() + "\"/>";
                }
            }
            return allViewFields;
        }

        /// <summary>
        /// Builds the Field elements of an update batch from every writable attribute/value pair.
        /// Renaming is signalled through the ref arguments rather than the return value.
        /// </summary>
        public static string GetUpdateFieldValue(ISPAttributeValuePairs attributeValuePair, string ListType, string fileRef, 
                                                ref bool objTobeRenamed, ref string newFileName, bool isDitaExchangeConnection)
        {
            string strRetVal = string.Empty;
            Dictionary<SP_OBJECT_ATTRIBUTE, string> dictOfFieldType = null;
            GetLibAllAttrDictionaryForListType(ListType, isDitaExchangeConnection, out dictOfFieldType);

            foreach (SPAttributeValuePair AttrPairs in attributeValuePair)
            {
                if (!AttrPairs.Attribute.IsReadOnly)
                {
                    /* Only for updation on the SP Server */
                    string strFieldProperty = string.Empty;
                    // DITA connections always use the attribute Label as the column name, even
                    // when the type dictionary has an entry. Non-DITA connections fall back to the
                    // Label only when the dictionary gives no column.
                    if ((dictOfFieldType != null) && (isDitaExchangeConnection == false))
                    {
                        dictOfFieldType.TryGetValue(AttrPairs.Attribute.Name, out strFieldProperty);
                    }
                    if (string.IsNullOrEmpty(strFieldProperty))
                    {
                        /* if strFieldProperty is still empty, this is a custom attribute...use attrib name */
                        strFieldProperty = AttrPairs.Attribute.Label;
                    }

                    // The NAME attribute turns into a rename: FileRef identifies the item and
                    // BaseName carries the new name without its extension, so "Guide v2.fm" gives
                    // BaseName "Guide v2" and sets newFileName to it. objTobeRenamed is only ever
                    // set to true, so its starting value is kept when no NAME pair is present.
                    if (AttrPairs.Attribute.Name == SP_OBJECT_ATTRIBUTE.NAME)
                    {
                        strRetVal = strRetVal + "<Field Name='FileRef'>" + fileRef + "</Field>"
                            + "<Field Name='BaseName'>" + CleanStrForXmlQuery(Path.GetFileNameWithoutExtension(AttrPairs.Value)) + "</Field>";
                        objTobeRenamed = true; // rename required
                        newFileName = Path.GetFileNameWithoutExtension(AttrPairs.Value);
                    }
                    else
                    {
                        // Values are trimmed and XML-escaped through CleanStrForXmlQuery before
                        // going into the element text, so "  a & b " is written as "a &amp; b".
                        strRetVal = strRetVal + "<Field Name='" + strFieldProperty + "'>" + CleanStrForXmlQuery(AttrPairs.Value) + "</Field>";
                    }
                }
            }

            return strRetVal;
        }

        /// <summary>
        /// Uses a fresh SPFprpc object for each call. Any exception is logged and reported as
        /// false, so false covers both a missing document and a failed check.
        /// </summary>
        public static bool IsFileExistsOnSPServer(SPRepository Repository, String fileName)
        {
            bool bRetVal = false;
            try
            {
                SPFprpc FpRpc = new SPFprpc(Repository.UserName, Repository.Password, Repository.SPHost, Repository.Domain, Repository.UserDisplayName);
                bRetVal = FpRpc.IsDocumentExists(fileName);
            }
            catch (Exception ex)
            {
                SPUtility.AddExceptionToLogFile(Repository, ex);
                bRetVal = false;
            }
            return bRetVal;
        }

        /* formats the exception message and puts into arg to return exception message to FM*/
        public static void AddMsgToSPError(ref SPError spError, string fileName, string msg)
        {
            // Appends a newline and the file name to the existing description, plus ":" and the
            // message when one is given. Example: description "Failed", file "a.fm" and message
            // "locked" give "Failed\na.fm:locked"; each call adds one more line.
            if (string.IsNullOrEmpty(msg) == true)
                spError.FM_Description = String.Format("{0}\n{1}", spError.FM_Description, fileName);
            else
                spError.FM_Description = String.Format("{0}\n{1}", spError.FM_Description, fileName + ":" + msg);
            return;
        }

        /// <summary>
        /// Deletes a directory tree even when its entries are read-only or hidden. A stack walks
        /// every directory depth-first without recursion, clearing ReadOnly, Hidden and Archive on
        /// each directory and file and deleting each file as it is met. The final recursive Delete
        /// then removes only the emptied directories. A null, empty or missing path returns without
        /// doing anything.
        /// </summary>
        public static void ForcedDeleteDirectory(string DirName)
        {
            if (string.IsNullOrEmpty(DirName))
                return;

            if (Directory.Exists(DirName) == false)
                return;

            DirectoryInfo diTop = new DirectoryInfo(@DirName);

            Stack<DirectoryInfo> stackDirectoryObjts = new Stack<DirectoryInfo>();
            stackDirectoryObjts.Push(diTop);
            while (stackDirectoryObjts.Count > 0)
            {
                DirectoryInfo objDirectory = stackDirectoryObjts.Pop();
                // Clearing these flags on the directory itself lets the final Delete remove it
                // without failing on a read-only entry.
                objDirectory.Attributes = objDirectory.Attributes & ~(FileAttributes.ReadOnly | FileAttributes.Hidden | FileAttributes.Archive);

                foreach (var subDirectoriesObj in objDirectory.GetDirectories())
                {
                    stackDirectoryObjts.Push(subDirectoriesObj);                        
                }

                foreach (var fileObj in objDirectory.GetFiles())
                {
                    fileObj.Attributes = fileObj.Attributes & ~(FileAttributes.ReadOnly | FileAttributes.Hidden | FileAttributes.Archive);
                    fileObj.Delete();
                }
            }
            diTop.Delete(true);  
        }

        public static string GetServerUrl(string siteName)
        {

            if (!string.IsNullOrEmpty(siteName))
            {
                /* Server URL is a url, with http://hostname:80/ */
                string[] urlSplitArr = siteName.Split('/');
                if (urlSplitArr.Length > 3)
                {
                    return String.Join("/", urlSplitArr, 0, 3);
                }
                return siteName;
            }

            return string.Empty;
        }

        /* Clean the strings before using them in queries. Query xml doesn't allow some of the characters
         * like & < > " in values */
        public static string CleanStrForXmlQuery(string s)
        {
            // A null or empty value gives an empty string; otherwise surrounding white space is
            // trimmed before escaping.
            if(String.IsNullOrEmpty(s))
            {
                return string.Empty;
            }
            s = s.Trim();
            return EscapeCharForXml(s);
        }

        public static String EscapeCharForXml(String s)
        {
            // '&' is replaced first so that the entities produced by the later replacements are
            // not escaped a second time; for example, "a<'b'" becomes "a&lt;&apos;b&apos;".
            return s.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;").Replace("\"", "&quot;").Replace("'", "&apos;");
        }

        /* change the file name after FM requests to rename the file in the FM */
        public static bool RenameLocalFile(string srcFileName, string destFileName)
        {
            // The result is true whenever File.Move returns; a failed move throws to the caller
            // instead of returning false.
            File.Move(srcFileName, destFileName);
            return true;
        }

        public static bool RenameFolder(string srcDirName, string destDirName)
        {
            // As with RenameLocalFile, true only means Directory.Move returned, and failures
            // surface as exceptions.
            Directory.Move(srcDirName, destDirName);
            return true;
        }

        /*Function to retrive the server from the Full Server Name */
        public static String GetServerNameWithoutPortFromServer(String server)
        {
            String[] serverArray = server.Split(':');

            return String.Join(":", serverArray, 0, 2);
        }

        /* get port from server name , if exists */
        public static String GetPortFromServer(String server)
        {
            String[] serverArray = server.Split(':');

            if (serverArray.Length == 3)
            {
                return serverArray[2];
            }

            return String.Empty;
        }

        /// <summary>
        /// Returns one LIST SPObject for each list of the site whose base template resolves to a
        /// supported library type; other lists are skipped. Each included list also has its
        /// attribute definitions reloaded into the repository. An exception is logged and ends the
        /// loop, and the lists collected up to that point are still returned.
        /// </summary>
        public static ArrayList GeListObjectsInSite(SPRepository Repository, string siteUrl)
        {
            ArrayList objectsList = new ArrayList();
            try
            {
                _sList[] sLists;
                Repository._siteDataRepository.GetListCollection(siteUrl, new NetworkCredential(Repository.UserName, Repository.Password, Repository.Domain),
                                                            out sLists);

                string serverUrl = GetServerUrl(siteUrl);
                /* iterate  through the lists and get title and url.. default value for url would be ListRootFolder Attribute */
                foreach (_sList List in sLists)
                {
                    // For DITA connections, custom library templates listed in
                    // SPConstants.DxCustomLibsTemplates are also accepted.
                    if (String.IsNullOrEmpty(GetLibraryBaseTemplateType(List.BaseTemplate, Repository.SPPreference.DitaExchangeConnection)))
                    {
                        continue;
                    }

                    // The list's internal name becomes the object id, and its base template the
                    // object's list type.
                    SPObject newSPObj = new SPObject(Repository, SP_OBJECT_TYPE.LIST, List.InternalName);
                    newSPObj.Title = List.Title;
                    newSPObj.ListType = List.BaseTemplate;

                    string listName = RemoveViewPathFromDefaultViewUrl(List.DefaultViewUrl);
                    if (string.IsNullOrEmpty(listName))
                    {
                        /* default value is ListRootFolder */
                        newSPObj.Url = GetServerUrl(siteUrl) + GetListRootFolder(Repository, siteUrl, List.InternalName);
                    }
                    else
                    {
                        newSPObj.Url = GetServerUrl(siteUrl) + "/" + listName;
                    }
                    /* if Attributes are added before getting the type, it would be mapped to doclib type, which might not be the case
                    * list might be image/video/etc list. so update the attributes list for this object*/
                    AddListAttributesToRepository(Repository, List.InternalName, null, siteUrl);

                    newSPObj.UpdateLocalDiskInfo();

                    objectsList.Add(newSPObj);
                }
            }
            catch (System.Web.Services.Protocols.SoapException ex)
            {
                AddSoapExceptionToLogFile(Repository, ex);
            }
 
            catch (Exception ex)
            {
                AddExceptionToLogFile(Repository, ex);
            }

            return objectsList;
        }

        /* this would get all the files one level folder  recurssively.... no dependency files */
        public static void GetAllValidFilesRecursively(string dirName, ref List<string> filesList)
        {
            // Collects the non-hidden, non-dependency files of dirName first, then descends into
            // each subdirectory, appending to filesList in that order. Each call has its own
            // catch, so an error in one directory silently ends the walk of that directory alone,
            // while earlier and sibling results are kept. Hidden subdirectories are still walked;
            // only hidden files are skipped.
            try
            {
                string[] subDirs = Directory.GetDirectories(dirName);
                string[] files = Directory.GetFiles(dirName);
                for (int fileSeq = 0; fileSeq < files.Length; fileSeq++)
                {
                    if ((File.GetAttributes(files[fileSeq]) & FileAttributes.Hidden) != FileAttributes.Hidden &&
                        (!IsThisDepFile(files[fileSeq])))/* exclude hidden file */
                    {
                        filesList.Add(files[fileSeq]);
                    }
                }

                for (int index = 0; index < subDirs.Length; index++)
                {
                    GetAllValidFilesRecursively(subDirs[index], ref filesList);
                }
            }
            catch (Exception)
            {
            }
        }

        /* This function will tell whether this is a dependency file or not */

        public static bool IsThisDepFile(string FileName)
        {
            // Compares the result of Path.GetExtension, which includes the leading dot, with
            // SPConstants.DepFileExtn using an ordinal, case-sensitive match. A name that differs
            // only in letter case is therefore not treated as a dependency file.
            if (String.IsNullOrEmpty(FileName))
                return false;

            if (String.Equals(Path.GetExtension(FileName), SPConstants.DepFileExtn))
                return true;
            else
                return false;
        }
        public static string GetDependencyAttributeValue(SPRepository Repository, string fileName, bool isDitaExchangeConnection)
        {
            string fmDependencyValue = string.Empty;

            SPWebUrl webUrl = Repository.GetWebUrlForUrl(fileName);
            string ListId = SPUtility.GetListIdFromDocUrl(Repository, fileName, webUrl);

            string dependencyColName = String.Empty;
            if (isDitaExchangeConnection)
            {
                SPConstants.DitaExchangeDocLibAttrNameDic.TryGetValue(SP_OBJECT_ATTRIBUTE.FMDEPENDENCY, out dependencyColName);
            }
            else
            {
                SPConstants.DocLibAttrNameDic.TryGetValue(SP_OBJECT_ATTRIBUTE.FMDEPENDENCY, out dependencyColName);
            }            

            string RelativeFilePath = fileName.Substring(Repository.ServerUrl.Length + 1);

            string viewFields = "<FieldRef Name=\"" + dependencyColName +"\"/>";

            String queryStmnt = "<Query>"
                                + "<Where><Eq><FieldRef Name=\"FileRef\" />"
                                + "<Value Type=\"Lookup\">" + SPUtility.CleanStrForXmlQuery(RelativeFilePath) + " </Value>"
                                + "</Eq></Where></Query>";

            /* Get only the dependency field of the item. */
            string viewFieldStmnt = "<ViewFields>" + viewFields + "</ViewFields>";

            // RecursiveAll lets the query match items inside subfolders of the list, not only
            // those at its root.
            string queryOptions = "<QueryOptions><ViewAttributes Scope=\"RecursiveAll\"/></QueryOptions>";
            try
            {
                XmlNode getListItemsResult = Repository._listsRepository.GetListItems(webUrl.SiteUrl, new NetworkCredential(Repository.UserName, Repository.Password, Repository.Domain),
                                                              ListId, null, queryStmnt, viewFieldStmnt, null,
                                                              queryOptions, null);
                XmlDocument xDoc = new XmlDocument();
                // With XmlResolver set to null, the parser fetches no external DTD or entity while
                // loading the service response.
                xDoc.XmlResolver = null;
                xDoc.LoadXml(getListItemsResult.InnerXml);

                XmlNamespaceManager nsmgr = new XmlNamespaceManager(xDoc.NameTable);
                nsmgr.AddNamespace("rs", "urn:schemas-microsoft-com:rowset");
                nsmgr.AddNamespace("z", "#RowsetSchema");

                // Only the first returned row is read, and its value loses the "n;#" prefix
                // through StripIndex.
                XmlNode RowNode = xDoc.SelectSingleNode("/rs:data/z:row", nsmgr);
                if ((null != RowNode) && (null != RowNode.Attributes["ows_" + dependencyColName]))
                {
                    fmDependencyValue = StripIndex(RowNode.Attributes["ows_" + dependencyColName].Value);
                }
            }
            catch (System.Web.Services.Protocols.SoapException ex)
            {
                AddSoapExceptionToLogFile(Repository, ex);
            }
            catch (Exception ex)
            {
                AddExceptionToLogFile(Repository, ex);
            }

            return fmDependencyValue;
        }

        /// <summary>
        /// Writes the side file for localFileName: an XML document whose root element carries
        /// SPConstants.DependencyAttrName="true" and one File element for each non-empty entry of
        /// the delimited list. Empty entries are skipped, such as the one after the trailing
        /// delimiter that GetDependentsEncodedString leaves, so "a/b.fm", delimiter, "c.fm",
        /// delimiter gives two File elements. An existing side file is overwritten, and an empty
        /// list still writes the root with no File elements.
        /// </summary>
        public static void WriteDepFileListToCachedMetaData(string localFileName, string checkedOutFileList)
        {
            string DepFilePath = localFileName + SPConstants.DepFileExtn;
            XmlDocument xmlDoc = new XmlDocument();
            // Create the XML Declaration, and append it to XML document
            XmlNode xmlDcl = xmlDoc.CreateNode(XmlNodeType.XmlDeclaration, null, null);
            xmlDoc.AppendChild(xmlDcl);

            XmlElement root = xmlDoc.CreateElement("root");
            xmlDoc.AppendChild(root);
            XmlAttribute DependencyMarker = xmlDoc.CreateAttribute(SPConstants.DependencyAttrName);
            DependencyMarker.Value = "true";
            root.Attributes.Append(DependencyMarker);

            if (!string.IsNullOrEmpty(checkedOutFileList))
            {
                /* Seperate all the dependents path and add them to xml file as tags */
                string[] fileArray = checkedOutFileList.Split(SPConstants.DependencyDelimitar);
                int index = 0;

                while (fileArray.Length > (index))
                {
                    string str = fileArray[index++];
                    if (!string.IsNullOrEmpty(str))
                    {
                        XmlElement File = xmlDoc.CreateElement("File");
                        File.InnerText = str;
                        root.AppendChild(File);
                    }
                }
            }

            xmlDoc.Save(DepFilePath);
        }

        /// <summary>
        /// Reports whether the list holding spObjectPath defines attrName. A property matches by
        /// its Name, or by its Title when attrName is a key of SPConstants.CustAttributeDict. The
        /// first match returns true; no match and any logged exception both give false.
        /// </summary>
        public static bool IsAttributeDefinedOnFile(SPRepository Repository, string spObjectPath, string attrName)
        {
            SPWebUrl webUrl = Repository.GetWebUrlForUrl(spObjectPath);
            string ListId = SPUtility.GetListIdFromDocUrl(Repository, spObjectPath, webUrl);
            if (ListId == null)
            {
                return false;
            }

            try
            {
                _sListMetadata ListMetaData;
                _sProperty[] sProperties;
                Repository._siteDataRepository.GetList(webUrl.SiteUrl, new NetworkCredential(Repository.UserName, Repository.Password, Repository.Domain),
                                                        ListId, out ListMetaData, out sProperties);

                /*Iterate through the all the properties of the List*/
                foreach (_sProperty property in sProperties)
                {
                    if (property.Name.Equals(attrName))
                    {
                        return true;
                    }
                    // A Title match counts only for names listed in SPConstants.CustAttributeDict;
                    // for every other name only the internal Name is compared.
                    if (SPConstants.CustAttributeDict.ContainsKey(attrName) && property.Title.Equals(attrName))
                    {
                        return true;
                    }
                }
            }
            catch (System.Web.Services.Protocols.SoapException ex)
            {
                AddSoapExceptionToLogFile(Repository, ex);
            }
            catch (Exception ex)
            {
                AddExceptionToLogFile(Repository, ex);
            }
            return false;
        }

        /// <summary>
        /// Normalises line ends to CR LF: a lone '\n' gets a '\r' before it, an existing "\r\n" is
        /// copied once, and a lone '\r' is left as is. Example: "a\nb\r\nc\rd" becomes
        /// "a\r\nb\r\nc\rd". Null or empty input gives an empty string.
        /// </summary>
        public static String AdjustNewLineInStr(string origString)
        {
            if (string.IsNullOrEmpty(origString))
            {
                return string.Empty;
            }
            StringBuilder builder = new StringBuilder();

            for (int countOfChar = 0; countOfChar < origString.Length; countOfChar++)
            {
                if (origString[countOfChar] == '\r' && ((countOfChar+1 < origString.Length) && (origString[countOfChar+1] == '\n')))
                {
                    // The pair is written as this '\r' plus the '\n' appended below, after the
                    // index has moved onto it.
                    builder.Append('\r' );/*cr*/ /*lf*/ 
                    ++countOfChar;
                }
                else if (origString[countOfChar] == '\n' )
                {
                    builder.Append('\r'); /*cr*/ /*lf*/ 
                }      
                builder.Append(origString[countOfChar]);
            }

            return builder.ToString();
        }

        /* This function will tell the field group for the list Type */

        public static void GetLibAllAttrDictionaryForListType(string strListType, bool bIsDitaExchangeConnection, out Dictionary<SP_OBJECT_ATTRIBUTE, string> dict)
        {
            // Picks the full attribute-to-column dictionary for the library type, using the DITA
            // variant when the flag is set. dict stays null for any type that does not resolve to
            // the document or picture library type.
            dict = null;
            string baseLibType = GetLibraryBaseTemplateType(strListType, bIsDitaExchangeConnection);

            if (!string.IsNullOrEmpty(baseLibType))
            {
                if (0 == string.Compare(baseLibType, SPConstants.DocumentLibraryType))
                {
                    dict = bIsDitaExchangeConnection ? SPConstants.DitaExchangeDocLibAttrNameDic : SPConstants.DocLibAttrNameDic;
                } 
                else if (0 == string.Compare(baseLibType, SPConstants.PictureLibraryType))
                {
                    dict = bIsDitaExchangeConnection ? SPConstants.DitaExchangeImageLibAttrNameDic : SPConstants.ImageLibAttrNameDic;
                }
            }

            return;
        }

        public static void GetLibFixedAttrDictionaryForListType(string strListType, bool bIsDitaExchangeConnection, out Dictionary<string, string> dict)
        {
            // Same lookup as above, but for the fixed column dictionaries, which do not vary with
            // the connection type. Here the flag only affects whether DITA custom templates are
            // recognised.
            dict = null;
            string baseLibType = GetLibraryBaseTemplateType(strListType, bIsDitaExchangeConnection);

            if (!string.IsNullOrEmpty(baseLibType))
            {
                if (0 == string.Compare(baseLibType, SPConstants.DocumentLibraryType))
                {
                    dict = SPConstants.DocumentLibrary;
                }
                else if (0 == string.Compare(baseLibType, SPConstants.PictureLibraryType))
                {
                    dict = SPConstants.ImageLibrary;
                }
            }

            return;
        }

        /// <summary>
        /// Returns ListTypeDict's value for a known name. For a DITA connection, a template listed
        /// in SPConstants.DxCustomLibsTemplates returns SPConstants.DocLibName itself. Anything
        /// else gives an empty string, which the callers treat as unsupported.
        /// </summary>
        public static string GetLibraryBaseTemplateType(string strListType, bool bIsDitaExchangeConnection)
        {
            string baseTemplateType = string.Empty;

            if (ListTypeDict.ContainsKey(strListType))
            {
                baseTemplateType = ListTypeDict[strListType];
            }
            else if (bIsDitaExchangeConnection && SPConstants.DxCustomLibsTemplates.ContainsKey(strListType))
            {
                baseTemplateType = SPConstants.DocLibName;
            }
            return baseTemplateType;
        }

        /// <summary>
        /// Returns the list's base template as text, or null when the service call fails; the
        /// exception is swallowed without logging.
        /// </summary>
        public static string GetListType(SPRepository repository, string Id, string siteUrl)
        {
            try
            {
                _sListMetadata listMetaData;
                _sProperty[] sProperties;
                repository._siteDataRepository.GetList(siteUrl, new NetworkCredential(repository.UserName, repository.Password, repository.Domain),
                                                            Id, out listMetaData, out sProperties);
                return listMetaData.BaseTemplate.ToString();

            }
            catch (Exception)
            {
            }
            return null;
        }

        /// <summary>
        /// Both log helpers write the same line format, and the method name in it comes from
        /// GetCurrentMethod, so each helper must call GetCurrentMethod directly for the logged name
        /// to be that of the catching method.
        /// </summary>
        public static void AddSoapExceptionToLogFile(SPRepository repository, System.Web.Services.Protocols.SoapException ex)
        {
            AppendToLogFile(repository, String.Format("Exception, FM_FuncName = {0},  FM_Inner_Text = {1},  FM_Message = {2}, FM_Trace = {3}\n",
                            GetCurrentMethod(), ex.InnerException, ex.Message, ex.StackTrace));
        }

        public static void AddExceptionToLogFile(SPRepository repository, Exception ex)
        {
            AppendToLogFile(repository, String.Format("Exception, FM_FuncName = {0},  FM_Inner_Text = {1},  FM_Message = {2}, FM_Trace = {3}\n",
                            GetCurrentMethod(), ex.InnerException, ex.Message, ex.StackTrace));
        }

        public static void AppendToLogFile(SPRepository repository, string textToAppend)
        {
            // Nothing is written unless logging is enabled. Each entry opens the log in append
            // mode and closes it again. The formatted text already ends with "\n" and WriteLine
            // adds another line end, so entries are separated by a blank line.
            if (repository.SPPreference.LoggingEnable)
            {
                using (StreamWriter logFile = new StreamWriter(repository.LogFilePath, true))
                {
                    logFile.WriteLine(textToAppend);
                }
            }
        }

        /// <summary>
        /// Frame 0 is this method and frame 1 the log helper, so frame 2 is the method whose catch
        /// block called the helper. One more layer in between would log a different name.
        /// </summary>
        public static string GetCurrentMethod()
        {
            System.Diagnostics.StackTrace st = new System.Diagnostics.StackTrace();
            System.Diagnostics.StackFrame frame = st.GetFrame(2);

            return frame.GetMethod().Name;
        }

        /// <summary>
        /// Joins the non-empty entries as server-style paths, each followed by
        /// SPConstants.DependencyDelimitar, so a non-empty result always ends with a delimiter. For
        /// example, "a\b.fm", "" and "c.fm" give "a/b.fm", delimiter, "c.fm", delimiter. An empty
        /// array gives an empty string.
        /// </summary>
        public static string GetDependentsEncodedString(string[] dependentsNodeList)
        {
            string checkedOutDepFileList = string.Empty;
            for (int index = 0; index < dependentsNodeList.Length; index++)
            {
                if (!string.IsNullOrEmpty(dependentsNodeList[index]))
                {
                    checkedOutDepFileList += SPUtility.WinRelPathToServerRelPath(dependentsNodeList[index]);
                    checkedOutDepFileList += SPConstants.DependencyDelimitar;
                }
            }
            return checkedOutDepFileList;
        }

        /// <summary>
        /// Reads the list and view definition and, for every field the view references, builds an
        /// SPListAttribute from the matching field definition. forceUpdate selects
        /// RefreshAttributesToListDefaultAttribute instead of AddAttributesToListDefaultAttribute.
        /// When no attribute is built, the repository is left unchanged. Exceptions from the
        /// service call are not caught here.
        /// </summary>
        public static void AddListAttributesToRepository(SPRepository repository, string listName, string viewName, bool forceUpdate, string siteUrl)
        {
            XmlNode listAndViewDefinition = repository._listsRepository.GetListAndView(siteUrl, new NetworkCredential(repository.UserName, repository.Password, repository.Domain), listName, viewName);
            XmlDocument xmlDaoc = new XmlDocument();
            xmlDaoc.XmlResolver = null;
            // Loading OuterXml into a fresh document with no resolver lets the namespaced XPath
            // below start from the document root.
            xmlDaoc.LoadXml(listAndViewDefinition.OuterXml);

            XmlNamespaceManager nsmgr = new XmlNamespaceManager(xmlDaoc.NameTable);
            nsmgr.AddNamespace("sp", "http://schemas.microsoft.com/sharepoint/soap/");

            XmlNodeList nodelist = xmlDaoc.SelectNodes("/sp:ListAndView/sp:View/sp:ViewFields/sp:FieldRef", nsmgr);
            XmlNodeList definedFields = xmlDaoc.SelectNodes("/sp:ListAndView/sp:List/sp:Fields/sp:Field", nsmgr);
            ArrayList attributeDefinitions = new ArrayList();

            foreach (XmlNode iter in nodelist)
            {
                // The field name is taken from the first XML attribute of each FieldRef, whatever
                // that attribute is called.
                string fieldName = iter.Attributes[0].Value.ToString();

                foreach (XmlNode field in definedFields)
                {
                    // Every field definition whose Name matches is added, so the attributes follow
                    // the view's field order.
                    if (string.Compare(field.Attributes["Name"].Value, fieldName) == 0)
                    {
                        SPListAttribute list = new SPListAttribute();
                        list.Name = field.Attributes["Name"].Value;
                        list.DisplayName = field.Attributes["DisplayName"].Value.ToString();

                        // A type name missing from SPConstants.AttributeNameToTypeMapping leaves
                        // the attribute's type at whatever value SPListAttribute starts with.
                        if (field.Attributes["Type"].Value != null && SPConstants.AttributeNameToTypeMapping.ContainsKey(field.Attributes["Type"].Value))
                        {
                            list.Type = SPConstants.AttributeNameToTypeMapping[(field.Attributes["Type"].Value)];
                        }

                        // Lookup and checkbox fields are always marked read-only, as are fields
                        // with ReadOnly="TRUE" written in that exact case.
                        if (list.Type == SP_LIST_FIELD_TYPE.LOOKUP || list.Type == SP_LIST_FIELD_TYPE.CHECKBOX ||
                            (field.Attributes["ReadOnly"] != null && string.Compare(field.Attributes["ReadOnly"].Value.ToString(), "TRUE") == 0))
                        {
                            list.ReadOnly = true;
                        }

                        /* If the attribute is of type CHOICE or MODSTAT(equivalent of CHOICE type), Add attribute choices*/
                        if (list.Type == SP_LIST_FIELD_TYPE.CHOICE || list.Type == SP_LIST_FIELD_TYPE.MODSTAT)
                        {
                            // The field is loaded into its own document so the choice XPath can
                            // start at sp:Field. Empty choice texts are dropped, and choices are
                            // attached only when at least one CHOICE element exists.
                            XmlDocument xmlFieldDoc = new XmlDocument();
                            xmlFieldDoc.XmlResolver = null;
                            xmlFieldDoc.LoadXml(field.OuterXml);
                            XmlNodeList choices = xmlFieldDoc.SelectNodes("/sp:Field/sp:CHOICES/sp:CHOICE", nsmgr);

                            if (choices.Count > 0)
                            {
                                ArrayList choicesList = new ArrayList();
                                foreach (XmlNode choice in choices)
                                {
                                    if (!string.IsNullOrEmpty(choice.FirstChild.Value.ToString()))
                                    {
                                        SPAttributeChoice disChoices = new SPAttributeChoice(choice.FirstChild.Value.ToString());
                                        choicesList.Add(disChoices);
                                    }
                                }
                                ISPAttributeChoices attribChoices = new SPAttributeChoices(choicesList);
                                list.AddAttributeChoices(attribChoices);
                            }
                        }
                        attributeDefinitions.Add(list);
                    }
                }
            }

            if (attributeDefinitions.Count > 0)
            {
                ISPListAttributes listAttributes = new SPListAttributes(attributeDefinitions);
                if (forceUpdate)
                {
                    repository.RefreshAttributesToListDefaultAttribute(listName, listAttributes);
                }
                else
                {
                    repository.AddAttributesToListDefaultAttribute(listName, listAttributes);
                }
            }
        }

        /// <summary>
        /// Loads the attributes without forcing a refresh, so the repository's add method receives
        /// them.
        /// </summary>
        public static void AddListAttributesToRepository(SPRepository repository, string listName, string viewName, string siteUrl)
        {
            SPUtility.AddListAttributesToRepository(repository, listName, viewName, false, siteUrl);
        }
    }
}
