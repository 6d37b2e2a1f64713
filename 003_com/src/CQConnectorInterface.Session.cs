/*
 * Manages the connector's repository session and the operations built on it. The static
 * constructor sets JCR names and path constants, the search-section maps, the preference-path
 * cache and other shared collections. CreateCRXSession initializes the HTTP client for a named
 * session and caches that user's preference path. Later calls pass the same session name to fetch
 * children as an XML file, run an advanced search, check nodes, lock for checkout, upload content
 * and log out. Most public entry points first clear operation state, and on failure log the error,
 * often record an error message, and return null or false.
 */
using java.io;
using java.lang;
using java.net;
using java.util;
using java.util.concurrent;
using javax.xml.parsers;
using javax.xml.transform;
using javax.xml.transform.dom;
using javax.xml.transform.stream;
using org.apache.jackrabbit.jcr2dav;
using org.w3c.dom;

public partial class CQConnectorInterface : Object
{
	/// <summary>
	/// Converts a local file path into a repository path. It removes the session's user-area
	/// prefix, turns backslashes into slashes and drops the first two segments. For example, a
	/// remainder of "\a\b\c\d.fm" becomes "/a/b/c/d.fm", splits to ["", "a", "b", "c", "d.fm"], and
	/// yields "/b/c/d.fm". A path outside the user area gives "".
	/// </summary>
	private string getCmsFilePathFromFilePath(string session, string filePath)
	{
		if (!filePath.StartsWith((string)CQConnectorUtil.m_sessionUserAreaList.get(session), System.StringComparison.Ordinal))
		{
			return "";
		}
		string cmsPath = filePath.Substring(((string)CQConnectorUtil.m_sessionUserAreaList.get(session)).Length);
		cmsPath = cmsPath.Replace('\\', '/');
		string[] parts = java.lang.String.instancehelper_split(cmsPath, "/");
		cmsPath = "";
		for (int i = 2; i < parts.Length; i++)
		{
			cmsPath += "/";
			cmsPath += parts[i];
		}
		return cmsPath;
	}

	/// <summary>
	/// Locks a node for checkout and records the token with its local path. If the node is not
	/// lockable, locking is enabled on it first. When the lock/unlock menu is disabled, a missing
	/// token still counts as success. On an exception, the missing-file message names the lock
	/// owner if someone other than the current user holds the lock; otherwise it carries the
	/// exception message.
	/// </summary>
	private bool NodeTryCheckout(string cmsSession, CQNode cqNode, string nodePath, bool overwrite, string userId, string localPath)
	{
		try
		{
			if (!cqNode.isLockable())
			{
				CQConnectorInterface.enableLocking(cmsSession, nodePath);
			}
			string token = CQConnectorInterface.lockNode(cmsSession, nodePath, userId, CQConnectorUtil.IsLockUnLockMenuDisabled());
			if (token != null)
			{
				this.appendLockToken(nodePath, token, userId, localPath);
				return true;
			}
			if (CQConnectorUtil.IsLockUnLockMenuDisabled())
			{
				return true;
			}
			CQConnectorInterface.setListOfMissingFile(nodePath + " can't be locked.");
			return false;
		}
		catch (Exception ex)
		{
			CQConnectorUtil.WriteStackToLog(CQConnectorInterface.getStackTrace(ex));
			string lockOwner = cqNode.getLockOwner();
			if (lockOwner != null && !lockOwner.Equals(MyHttpClient.GetUserID(cmsSession)))
			{
				CQConnectorInterface.setListOfMissingFile(nodePath + " is locked by " + lockOwner);
			}
			else
			{
				CQConnectorInterface.setListOfMissingFile(ex.getMessage());
			}
			return false;
		}
	}

	/// <summary>
	/// Uploads a local file to nodePath and then sets its FM dependents property. A failed upload
	/// adds a "Creation failed" entry, with failureDetail when that is non-empty, and stops. For
	/// nodes that are not DAM assets, the node is checked out before the property is written and
	/// checked back in afterwards. isDamAsset is read from cqNode before the upload, while the
	/// property is written through a freshly built node.
	/// </summary>
	private static void executeUploadTask(string cmsSession, CQNode cqNode, string nodePath, string nodeName, string filePath, string[] dependents, bool isMainNode, string failureDetail)
	{
		try
		{
			bool isDamAsset = cqNode.isDamAsset();
			CQConnectorUtil.WriteStringToLog("  {executeUploadTask} Upload Content", nodePath);
			if (!MyHttpClient.PutNodeContent(cmsSession, nodePath, filePath))
			{
				CQConnectorUtil.WriteStringToLog("  {executeUploadTask} Upload Content failed", nodePath, true);
				if (failureDetail != null && failureDetail.Length != 0)
				{
					CQConnectorInterface.AddToMissingFile("Creation failed: " + nodePath, failureDetail);
				}
				else
				{
					CQConnectorInterface.AddToMissingFile("Creation failed: " + nodePath);
				}
				return;
			}
			CQConnectorUtil.WriteStringToLog("  {executeUploadTask} Upload Content", nodePath, true);
			CQConnectorInterface.enableLocking2(cmsSession, nodePath);
			CQNode uploadedNode = new CQNode(cmsSession, null, nodePath, cqNode.getUserID());
			if (!isDamAsset && !uploadedNode.isCheckedOut())
			{
				uploadedNode.setCheckOut(true);
			}
			CQConnectorInterface.setFMDependentProperty(cmsSession, uploadedNode, nodePath, dependents, isDamAsset);
			if (!isDamAsset && uploadedNode.isCheckedOut())
			{
				uploadedNode.setCheckOut(false);
			}
			// Only the main node's path is kept in the static m_uploadMainNodePath; the last main
			// node uploaded wins.
			if (isMainNode)
			{
				CQConnectorInterface.m_uploadMainNodePath = nodePath;
			}
		}
		catch (Exception ex)
		{
			CQConnectorUtil.WriteStackToLog(ex, nodePath);
		}
	}

	/// <summary>
	/// Initializes the shared static state. The search maps start empty and are filled while
	/// preferences are read. m_prefix starts at 1 for query numbering, the executor is created, and
	/// MYTHREADS is set to 40.
	/// </summary>
	static CQConnectorInterface()
	{
		CQConnectorInterface.FM_DEPENDENTS = "fmDependents";
		CQConnectorInterface.CONTENT_METADATA_JSON = "/jcr:content/metadata.infinity.json";
		CQConnectorInterface.NT_FILE = "nt:file";
		CQConnectorInterface.NT_FOLDER = "nt:folder";
		CQConnectorInterface.NT_UNSTRUCTURED = "nt:unstructured";
		CQConnectorInterface.SLING_ORDERED_FOLDER = "sling:OrderedFolder";
		CQConnectorInterface.SLING_FOLDER = "sling:Folder";
		CQConnectorInterface.MIX_VERSIONABLE = "mix:versionable";
		CQConnectorInterface.MIX_LOCKABLE = "mix:lockable";
		CQConnectorInterface.DAM_ASSET = "dam:Asset";
		CQConnectorInterface.JCR_CONTENT = "jcr:content";
		CQConnectorInterface.JCR_CREATED = "jcr:created";
		CQConnectorInterface.JCR_LASTMODIFIED = "jcr:lastModified";
		CQConnectorInterface.JCR_PRIMARY_TYPE = "jcr:primaryType";
		CQConnectorInterface.COMMON_EVERYONE_FOLDER = "/home/groups/e/everyone";
		CQConnectorInterface.USER_AREA_FOLDER = "/home/users/";
		CQConnectorInterface.COMMON_PREFERENCE_FILE = "preferences";
		CQConnectorInterface.SLING_REOURCE_TYPE = "sling:resourceType";
		CQConnectorInterface.JCR_VERSION_STORAGE = "/jcr:system/jcr:versionStorage";
		CQConnectorInterface.JCR_VERSION_HISTORY = "jcr:versionHistory";
		CQConnectorInterface.JCR_BASE_VERSION = "jcr:baseVersion";
		CQConnectorInterface.JCR_VERSION_LABELS = "jcr:versionLabels";
		CQConnectorInterface.JCR_UUID = "jcr:uuid";
		CQConnectorInterface.m_SearchFileTypeFmDocumentsMap = new HashMap();
		CQConnectorInterface.m_SearchFileTypeImagesMap = new HashMap();
		CQConnectorInterface.m_SearchFileTypeMultimediaMap = new HashMap();
		CQConnectorInterface.m_SearchFileTypeDocumentsMap = new HashMap();
		CQConnectorInterface.m_SearchFileTypeOthersMap = new HashMap();
		CQConnectorInterface.m_SearchTagBusinessMap = new HashMap();
		CQConnectorInterface.m_SearchTagIndustryMap = new HashMap();
		CQConnectorInterface.m_SearchTagLifeStyleMap = new HashMap();
		CQConnectorInterface.m_SearchTagNatureMap = new HashMap();
		CQConnectorInterface.m_SearchTagVectorsMap = new HashMap();
		CQConnectorInterface.m_SearchTagOtherMap = new HashMap();
		CQConnectorInterface.m_SessionUserPrefNodeMap = new ConcurrentHashMap();
		CQConnectorInterface.MYTHREADS = 40;
		CQConnectorInterface.m_executor = new CQExecutorService();
		CQConnectorInterface.m_prefix = 1;
		CQConnectorInterface.m_uploadMainNodePath = null;
		CQConnectorInterface.m_nodePathMap = new ConcurrentHashSet();
		CQConnectorInterface.m_newNodePathSet = new ConcurrentHashSet();
		CQConnectorInterface.m_markNodePathMap = new HashMap();
		CQConnectorInterface.m_propertyMap = new ConcurrentHashMap();
	}

	public CQConnectorInterface()
	{
	}

	/// <summary>
	/// Returns the working directory path when doCheckout is true, otherwise the view-only
	/// directory path.
	/// </summary>
	public virtual string GetCQApplicationDataDir(string session, bool doCheckout)
	{
		if (doCheckout)
		{
			return CQConnectorUtil.getWorkingApplicationDir(session).getPath();
		}
		return CQConnectorUtil.getViewOnlyApplicationDir(session).getPath();
	}

	public virtual bool CreateCRXSession(string name, string server, string userName, string password, string workSpace, string userArea)
	{
		this.ClearOperationState();
		try
		{
			CQConnectorUtil.WriteStringToLog("{CreateSession} Login");
			CQConnectorUtil.WriteStringToLog("{CreateSession} Login", true);
			CQConnectorUtil.createCRXApplicationDir(name, userArea, name.ToLower());
			URL url = new URL(server);
			CQConnectorInterface.m_server = url.getProtocol() + "://" + url.getHost() + ":" + Integer.toString(url.getPort());
			CQConnectorUtil.WriteStringToLog("{CreateSession} Init HttpClient");
			if (!MyHttpClient.InitHttpClient(name, CQConnectorInterface.m_server, userName, password, workSpace))
			{
				CQConnectorUtil.WriteStringToLog("{CreateSession} Init HttpClient", true);
				return false;
			}
			CQConnectorUtil.WriteStringToLog("{CreateSession} Init HttpClient", true);
			CQConnectorUtil.WriteStringToLog("{CreateSession} Repository is CQ");
			this.RepositoryIsCQ(name);
			CQConnectorUtil.WriteStringToLog("{CreateSession} Repository is CQ", true);
			// m_rep may have been set by CheckIfServerIsRunning; it is cleared so this session
			// does not reuse it.
			CQConnectorInterface.m_rep = null;
			CQConnectorInterface.m_SortChildren = false;
			CQConnectorInterface.m_SessionUserPrefNodeMap.put(name, MyHttpClient.GetPreferenceNodePath(name, userName));
			return true;
		}
		catch (Exception ex)
		{
			CQConnectorInterface.m_rep = null;
			CQConnectorInterface.m_server = null;
			CQConnectorInterface.SetErrorMessage(ex.getMessage());
			CQConnectorUtil.WriteStackToLog(ex);
		}
		return false;
	}

	/// <summary>
	/// Probes the server by obtaining a repository from the JCR-over-WebDAV factory with the
	/// repository URI parameter. It returns true only if a repository object comes back. As a side
	/// effect the result is stored in static m_rep.
	/// </summary>
	public virtual bool CheckIfServerIsRunning(string server)
	{
		try
		{
			Jcr2davRepositoryFactory jcr2davRepositoryFactory = new Jcr2davRepositoryFactory();
			HashMap parameters = new HashMap();
			parameters.put("org.apache.jackrabbit.repository.uri", server);
			CQConnectorUtil.WriteStringToLog("{Get Repository}");
			CQConnectorInterface.m_rep = jcr2davRepositoryFactory.getRepository(parameters);
			CQConnectorUtil.WriteStringToLog("{Get Repository}", true);
			if (CQConnectorInterface.m_rep != null)
			{
				return true;
			}
		}
		catch (Exception ex)
		{
			CQConnectorUtil.WriteStackToLog(ex);
		}
		return false;
	}

	/// <summary>
	/// Returns true if the node exists and false if it does not. If the check throws, the result of
	/// refreshing the whole session is returned instead.
	/// </summary>
	public virtual bool CRXNodeRefresh(string cmsSession, string nodePath)
	{
		try
		{
			CQNode cqNode = new CQNode(cmsSession, null, nodePath, MyHttpClient.GetUserID(cmsSession));
			if (cqNode.exists())
			{
				return true;
			}
		}
		catch (Exception ex)
		{
			CQConnectorUtil.WriteStackToLog(ex, nodePath);
			return this.CRXSessionRefresh(cmsSession);
		}
		return false;
	}

	public virtual bool CRXIsNode(string cmsSession, string nodePath)
	{
		try
		{
			return MyHttpClient.PathExists(cmsSession, nodePath);
		}
		catch (Exception ex)
		{
			CQConnectorUtil.WriteStackToLog(ex, nodePath);
		}
		return false;
	}

	/// <summary>
	/// Clears m_document and m_element before reading, so the preference-section reader never
	/// appends to output left over from a previous read.
	/// </summary>
	public virtual bool CQReadPreference(string prefFileName, string appDataPrefFile)
	{
		try
		{
			CQConnectorInterface.m_document = null;
			CQConnectorInterface.m_element = null;
			CQConnectorUtil.WriteStringToLog("{Read Preference}");
			bool result = this.readPreference(prefFileName, appDataPrefFile);
			CQConnectorUtil.WriteStringToLog("{Read Preference}", true);
			return result;
		}
		catch (Exception ex)
		{
			CQConnectorUtil.WriteStackToLog(ex);
			CQConnectorInterface.SetErrorMessage(ex.getMessage());
		}
		return false;
	}

	/// <summary>
	/// Runs the search pipeline: build the query from the file, execute it to a result file, then
	/// convert that into a search result. An empty query or an empty result-file path skips the
	/// later steps and returns null.
	/// </summary>
	public virtual string CQAdvanceSearchQueryExec(string cmsSession, string queryFile)
	{
		this.ClearOperationState();
		try
		{
			CQConnectorUtil.WriteStringToLog("{AdvanceSearch} Query Builder");
			StringBuilder stringBuilder = this.buildQuery(queryFile);
			CQConnectorUtil.WriteStringToLog("{AdvanceSearch} Query Builder", true);
			if (stringBuilder != null && stringBuilder.length() != 0)
			{
				CQConnectorUtil.WriteStringToLog("{AdvanceSearch} Query Execute");
				string resultFile = this.executeQuery(cmsSession, stringBuilder);
				CQConnectorUtil.WriteStringToLog("{AdvanceSearch} Query Execute", true);
				if (resultFile.Length != 0)
				{
					CQConnectorUtil.WriteStringToLog("{AdvanceSearch} Query - Search Result");
					string result = this.createSearchResult(cmsSession, resultFile);
					CQConnectorUtil.WriteStringToLog("{AdvanceSearch} Query - Search Result", true);
					return result;
				}
			}
		}
		catch (Exception ex)
		{
			CQConnectorUtil.WriteStackToLog(ex);
			CQConnectorInterface.SetErrorMessage(ex.getMessage());
		}
		return null;
	}

	/// <summary>
	/// The root is always the fixed string "/:/"; no repository call is made.
	/// </summary>
	public virtual string GetRootNode(string cmsSession)
	{
		this.ClearOperationState();
		return "/:/";
	}

	/// <summary>
	/// Fetches one level of the parent's JSON (the ".1.json" suffix), converts it into a root XML
	/// element via parseJson, and writes it to CRX.xml in the TEMP directory. It returns that
	/// file's path. Every call overwrites the same file. On failure it returns null and records the
	/// message in parentheses.
	/// </summary>
	public virtual string GetChildrenNode(string cmsSession, string parentNodePath)
	{
		this.ClearOperationState();
		try
		{
			string json = MyHttpClient.GetMetaDataInfoAsString(cmsSession, parentNodePath + ".1.json");
			DocumentBuilderFactory factory = DocumentBuilderFactory.newInstance();
			DocumentBuilder documentBuilder = factory.newDocumentBuilder();
			Document document = documentBuilder.newDocument();
			Element element = document.createElement("root");
			document.appendChild(element);
			document.setStrictErrorChecking(false);
			string userID = MyHttpClient.GetUserID(cmsSession);
			org.json.simple.parser.JSONParser parser = new org.json.simple.parser.JSONParser();
			org.json.simple.JSONObject jsonObject = (org.json.simple.JSONObject)parser.parse(json);
			CQConnectorInterface.parseJson(cmsSession, jsonObject, element, document, parentNodePath, userID, null, false, false);
			TransformerFactory transformerFactory = TransformerFactory.newInstance();
			Transformer transformer = transformerFactory.newTransformer();
			transformer.setOutputProperty("encoding", "utf-8");
			transformer.setOutputProperty("omit-xml-declaration", "no");
			transformer.setOutputProperty("standalone", "no");
			transformer.setOutputProperty("indent", "yes");
			// The indent amount is set under both property names so that either transformer
			// implementation applies two-space indentation.
			transformer.setOutputProperty("{http://xml.apache.org/xalan}indent-amount", "2");
			transformer.setOutputProperty("{http://xml.apache.org/xslt}indent-amount", "2");
			DOMSource domInput = new DOMSource(document);
			File file = new File(java.lang.System.getenv("TEMP") + "\\CRX.xml");
			StreamResult streamResult = new StreamResult(file);
			transformer.transform(domInput, streamResult);
			return file.toString();
		}
		catch (Exception ex)
		{
			CQConnectorUtil.WriteStackToLog(ex);
			CQConnectorInterface.SetErrorMessage("(" + ex.getMessage() + ")");
			return null;
		}
	}

	/// <summary>
	/// Logs out the HTTP client before cleaning up the session's local state. A failure is logged
	/// and recorded as an error message but not rethrown.
	/// </summary>
	public virtual void CRXSessionLogout(string cmsSession)
	{
		this.ClearOperationState();
		try
		{
			MyHttpClient.LogoutHttpClient(cmsSession);
			CQConnectorUtil.cleanUp(cmsSession);
		}
		catch (Exception ex)
		{
			CQConnectorUtil.WriteStackToLog(ex, "!!! COULD NOT LOGOUT GRACEFULLY !!!");
			CQConnectorInterface.SetErrorMessage(ex.getMessage());
		}
	}
}
