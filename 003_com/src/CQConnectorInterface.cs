/*
 * Works against a repository reached through session strings passed to MyHttpClient. It labels a
 * node's base version, creates missing folder chains, queues node uploads, records missing files
 * and errors, and rebuilds search preferences from an XML file. Uploads go through
 * uploadSingleNode, which records each node path in the shared m_nodePathMap under a lock before
 * handing a NodeUploadTask to ExecuteTask. Missing-file entries and error messages all go to the
 * static m_executor, so it must be assigned before those helpers run. The internal static wrappers
 * only forward to instance or private methods of this class.
 */
using javax.xml.parsers;
using javax.xml.transform;
using javax.xml.transform.dom;
using javax.xml.transform.stream;
using org.w3c.dom;

public partial class CQConnectorInterface : java.lang.Object
{
	public static string FM_DEPENDENTS;
	private static string CONTENT_METADATA_JSON;
	private static string NT_FILE;
	public static string NT_FOLDER;
	public static string NT_UNSTRUCTURED;
	public static string SLING_ORDERED_FOLDER;
	private static string SLING_FOLDER;
	public static string MIX_VERSIONABLE;
	public static string MIX_LOCKABLE;
	public static string DAM_ASSET;
	public static string JCR_CONTENT;
	public static string JCR_CREATED;
	public static string JCR_LASTMODIFIED;
	public static string JCR_PRIMARY_TYPE;
	private static string COMMON_EVERYONE_FOLDER;
	private static string USER_AREA_FOLDER;
	private static string COMMON_PREFERENCE_FILE;
	public static string SLING_REOURCE_TYPE;
	public static string JCR_VERSION_STORAGE;
	public static string JCR_VERSION_HISTORY;
	public static string JCR_BASE_VERSION;
	public static string JCR_VERSION_LABELS;
	public static string JCR_UUID;

	private static javax.jcr.Repository m_rep;
	private static string m_server;
	private java.io.File m_currentDir;
	/// <summary>
	/// Returned as is by GetMissingFileMessage.
	/// </summary>
	private static string m_missingFileMessage;
	/// <summary>
	/// Shared output document: each readPreference call replaces it with a new document rooted at
	/// AdvanceSearch.
	/// </summary>
	private static Document m_document;
	/// <summary>
	/// Group element (FileTypes, then Tags) that is current while readPreference calls readSection;
	/// it is null before and after those calls.
	/// </summary>
	private static Element m_element;
	private static bool m_RepositoryIsCQ;
	private static bool m_ShowDamFilesOnly;
	private static bool m_SortChildren;
	private static string[] m_DamFolders;
	private static int m_iAllowedChar;
	private static string m_allowedChars;
	private static int m_prefix;

	internal static java.util.HashMap m_SearchFileTypeFmDocumentsMap;
	internal static java.util.HashMap m_SearchFileTypeImagesMap;
	internal static java.util.HashMap m_SearchFileTypeMultimediaMap;
	internal static java.util.HashMap m_SearchFileTypeDocumentsMap;
	internal static java.util.HashMap m_SearchFileTypeOthersMap;
	internal static java.util.HashMap m_SearchTagBusinessMap;
	internal static java.util.HashMap m_SearchTagIndustryMap;
	internal static java.util.HashMap m_SearchTagLifeStyleMap;
	internal static java.util.HashMap m_SearchTagNatureMap;
	internal static java.util.HashMap m_SearchTagVectorsMap;
	internal static java.util.HashMap m_SearchTagOtherMap;
	private static java.util.concurrent.ConcurrentHashMap m_SessionUserPrefNodeMap;

	public static int MYTHREADS;
	private static CQExecutorService m_executor;
	private static string m_uploadMainNodePath;
	/// <summary>
	/// Node paths already queued by uploadSingleNode; they are checked and added while holding a
	/// lock on this set.
	/// </summary>
	private static ConcurrentHashSet m_nodePathMap;
	private static ConcurrentHashSet m_newNodePathSet;
	private static java.util.Map m_markNodePathMap;
	public static java.util.concurrent.ConcurrentHashMap m_propertyMap;

	/// <summary>
	/// Labels the version that the node's base version points to. It does nothing when the node
	/// does not exist or its version history has no children. Failures are logged and passed to
	/// SetErrorMessage rather than thrown.
	/// </summary>
	public virtual void addVersionLabel(string cmsSession, string nodePath, string versionLabel)
	{
		CQConnectorUtil.WriteStringToLog("  {addVersionLabel} Setting verion to: " + versionLabel, nodePath);
		try
		{
			string userId = MyHttpClient.GetUserID(cmsSession);
			var cqNode = new CQNode(cmsSession, null, nodePath, userId);
			if (cqNode.exists())
			{
				CQNode versionHistoryNode = getVersionHistoryNode(cmsSession, cqNode.getVersionHistory());
				if (versionHistoryNode != null && versionHistoryNode.exists() && !versionHistoryNode.getChildren().isEmpty())
				{
					CQConnectorUtil.WriteStringToLog("  {addVersionLabel} Add Version Label", nodePath);
					// Resolves the base version to a path inside the history node; if that path is
					// null no label is set, but the closing log line is still written.
					string versionedNodePath = getBaseVersionNode(cmsSession, versionHistoryNode, cqNode.getBaseVersion());
					if (versionedNodePath != null)
					{
						MyHttpClient.SetNodeVersionLabel(cmsSession, versionedNodePath, versionLabel);
					}
					CQConnectorUtil.WriteStringToLog("  {addVersionLabel} Add Version Label", nodePath, true);
				}
			}
		}
		catch (java.lang.Exception exc)
		{
			CQConnectorUtil.WriteStackToLog(exc);
			SetErrorMessage(exc.getMessage());
		}
	}

	internal static void InvokeRemoveFiles(CQConnectorInterface instance, string cmsSession, CQNode currentNode, bool removeFolders, java.util.concurrent.atomic.AtomicBoolean @interrupted)
	{
		instance.removeFilesFromCQ(cmsSession, currentNode, removeFolders, @interrupted);
	}

	/// <summary>
	/// Adds the canonical local path of a file URI to the missing-file list, ending with a newline.
	/// If the string is not a valid absolute file URI, the raw string is added instead. For
	/// example, uploadSingleNode passes a node path followed by a space and a reason in brackets;
	/// the URI parse fails, so the entry is added as written.
	/// </summary>
	public static void AddToMissingFile(string file)
	{
		try
		{
			var jFile = new java.io.File(new java.net.URI(file));
			m_executor.AddToMissingFileList(jFile.getCanonicalPath() + "\n");
		}
		catch (java.lang.Exception)
		{
			m_executor.AddToMissingFileList(file + "\n");
		}
	}

	internal static void StartUploadTask(string session, CQNode node, string nodePath, string nodeName, string localFilePath, string[] dependency, bool isMainNode, string baseFilePath)
	{
		executeUploadTask(session, node, nodePath, nodeName, localFilePath, dependency, isMainNode, baseFilePath);
	}

	/// <summary>
	/// Renders the Java stack trace of t into a string for the log.
	/// </summary>
	public static string getStackTrace(System.Exception t)
	{
		var sw = new java.io.StringWriter();
		java.lang.Throwable.instancehelper_printStackTrace(t, new java.io.PrintWriter(sw));
		return sw.toString();
	}

	internal static string GetRelativeNodePath(string nodePath, string basePath)
	{
		return relativizeNodePath(nodePath, basePath);
	}

	internal static bool IsFileAlreadyProcessed(CQConnectorInterface instance, string filePath)
	{
		return instance.fileAlreadyProcessed(filePath);
	}

	internal static string GetMissingFileMessage()
	{
		return m_missingFileMessage;
	}

	internal static void LoadDependencyData(CQConnectorInterface instance, CQNode node, string cmsSession, Document packageDocument, bool recursive, ConcurrentHashSet elements)
	{
		instance.getDependencyData(node, cmsSession, packageDocument, recursive, elements);
	}

	/// <summary>
	/// Same fallback as the one-argument overload, but the entry is filed under nodeLocalPath.
	/// </summary>
	public static void AddToMissingFile(string file, string nodeLocalPath)
	{
		try
		{
			var jFile = new java.io.File(new java.net.URI(file));
			m_executor.AddToMissingFileList(jFile.getCanonicalPath() + "\n", nodeLocalPath);
		}
		catch (java.lang.Exception)
		{
			m_executor.AddToMissingFileList(file + "\n", nodeLocalPath);
		}
	}

	/// <summary>
	/// Makes sure every folder on path exists, working up to the nearest existing ancestor and
	/// creating the missing folders from there downward. It returns path, or null if it cannot be
	/// made. Example: for /a/b/c where only /a exists, the recursion stops at /a, then creates b
	/// under /a and c under /a/b.
	/// </summary>
	public static string EnsureExist(string cmsSession, bool isDAM, string path)
	{
		string existingPath = null;
		if (MyHttpClient.PathExists(cmsSession, path))
		{
			existingPath = path;
		}
		else if (path.IndexOf('/') != -1)
		{
			string parentPath = EnsureExist(cmsSession, isDAM, path.Substring(0, path.LastIndexOf('/')));
			if (parentPath != null)
			{
				if (MyHttpClient.CreateFolder(cmsSession, parentPath, path.Substring(path.LastIndexOf('/') + 1), isDAM))
				{
					existingPath = path;
				}
				else if (MyHttpClient.PathExists(cmsSession, path))
				{
					existingPath = path;
				}
			}
		}
		return existingPath;
	}

	/// <summary>
	/// Queues an upload of localFilePath as child nodeName of node. It returns true only when the
	/// path was already queued; an invalid name, a newly queued task and an exception all return
	/// false.
	/// </summary>
	public static bool uploadSingleNode(string session, CQNode node, string localFilePath, string nodeName, string[] dependency, string userId, bool isMainNode, string baseFilePath)
	{
		try
		{
			string nodePath = node.getPath() + "/" + nodeName;
			// The cache check, name check and add share one lock, so a given node path is queued
			// at most once.
			lock (m_nodePathMap)
			{
				if (m_nodePathMap.contains(nodePath))
				{
					CQConnectorUtil.WriteStringToLog("  {uploadSingleNode} CACHE HIT");
					return true;
				}
				// Invalid names are reported as missing files, filed under baseFilePath when one
				// is given, and are never added to the set.
				if (!checkIfNodeNameIsValid(nodeName, true))
				{
					if (baseFilePath != null && baseFilePath.Length != 0)
					{
						AddToMissingFile(nodePath + " (" + CQConnectorUtil.GetNodeNameHasInvalidCharsMsg() + ")", baseFilePath);
						nodeInternalError(baseFilePath);
					}
					else
					{
						AddToMissingFile(nodePath + " (" + CQConnectorUtil.GetNodeNameHasInvalidCharsMsg() + ")");
						nodeInternalError();
					}
					return false;
				}
				m_nodePathMap.add(nodePath);
				dumpNodeMap();
			}
			// The task is queued after the lock is released.
			ExecuteTask(new NodeUploadTask(session, node, nodeName, localFilePath, dependency, isMainNode, baseFilePath));
		}
		catch (java.lang.Exception exc)
		{
			// Errors are filed under baseFilePath when it is non-empty, matching the missing-file
			// branch above.
			CQConnectorUtil.WriteStackToLog(getStackTrace(exc));
			if (baseFilePath != null && baseFilePath.Length != 0)
			{
				SetErrorMessage(exc.getMessage(), baseFilePath);
			}
			else
			{
				SetErrorMessage(exc.getMessage());
			}
		}
		return false;
	}

	internal static void SetUploadMainNodePath(string nodePath)
	{
		m_uploadMainNodePath = nodePath;
	}

	internal static bool TryNodeCheckout(CQConnectorInterface instance, string cmsSession, CQNode node, string nodePath, bool overwrite, string userId, string localPath)
	{
		return instance.NodeTryCheckout(cmsSession, node, nodePath, overwrite, userId, localPath);
	}

	internal static string CheckoutFilesBatch(CQConnectorInterface instance, string cmsSession, CQNode node, string localPath, bool overwrite, string userId, bool recursive)
	{
		return instance.checkoutFiles(cmsSession, node, localPath, overwrite, userId, recursive);
	}

	/// <summary>
	/// Error text goes into the shared executor's task messages.
	/// </summary>
	public static void SetErrorMessage(string errMsg)
	{
		m_executor.AddTaskMessage(errMsg);
	}

	/// <summary>
	/// Forwards with true to the overload that takes a flag.
	/// </summary>
	private void ClearOperationState()
	{
		ClearOperationState(true);
	}

	/// <summary>
	/// The flag is reset first, so any failure while querying the root node leaves the repository
	/// treated as not CQ.
	/// </summary>
	private void RepositoryIsCQ(string cmsSession)
	{
		m_RepositoryIsCQ = false;
		try
		{
			CQConnectorUtil.WriteStringToLog("  {RepositoryIsCQ} Get NodeTypeManager");
			var rootNode = new CQNode(cmsSession, null, "/", null);
			m_RepositoryIsCQ = rootNode.supportDam();
			CQConnectorUtil.WriteStringToLog("  {RepositoryIsCQ} Get NodeTypeManager", true);
		}
		catch (java.lang.Exception exc)
		{
			CQConnectorUtil.WriteStackToLog(getStackTrace(exc));
		}
	}

	/// <summary>
	/// Only writes two log lines and returns true; no session call is made here.
	/// </summary>
	public virtual bool CRXSessionRefresh(string cmsSession)
	{
		try
		{
			CQConnectorUtil.WriteStringToLog("{SessionRefresh}");
			CQConnectorUtil.WriteStringToLog("{SessionRefresh}", true);
			return true;
		}
		catch (java.lang.Exception exc)
		{
			CQConnectorUtil.WriteStackToLog(exc);
			SetErrorMessage(exc.getMessage());
			return false;
		}
	}

	/// <summary>
	/// Reads the search preference groups from sorceFile into the static maps. It writes a
	/// regenerated AdvanceSearch document to targetFile only when every group was read. It returns
	/// false when the source file is missing, when any group fails, or when any step throws.
	/// </summary>
	private bool readPreference(string sorceFile, string targetFile)
	{
		try
		{
			var file = new java.io.File(sorceFile);
			bool readPreference = true;
			if (!file.exists())
			{
				return false;
			}

			DocumentBuilderFactory factory = DocumentBuilderFactory.newInstance();
			DocumentBuilder builder = factory.newDocumentBuilder();
			// A new output document replaces the shared one on each call.
			m_document = builder.newDocument();
			Element root = m_document.createElement("AdvanceSearch");
			m_document.appendChild(root);
			m_element = null;
			m_element = m_document.createElement("FileTypes");
			root.appendChild(m_element);

			// The source is parsed with a separate factory that disables external entities and
			// leaves entity references unexpanded, so entity declarations in the preference file
			// are not resolved.
			DocumentBuilderFactory readFactory = DocumentBuilderFactory.newInstance();
			readFactory.setFeature("http://xml.org/sax/features/external-general-entities", false);
			readFactory.setFeature("http://xml.org/sax/features/external-parameter-entities", false);
			readFactory.setExpandEntityReferences(false);
			DocumentBuilder readBuilder = readFactory.newDocumentBuilder();
			Document readXml = readBuilder.parse(file);

			// readSection is the left operand, so it runs for every group even after one fails.
			// For example, if Images fails, the flag turns false, but Documents and the later
			// groups are still read.
			readPreference = readSection(readXml, "FmDocuments", m_SearchFileTypeFmDocumentsMap) && readPreference;
			readPreference = readSection(readXml, "Images", m_SearchFileTypeImagesMap) && readPreference;
			readPreference = readSection(readXml, "Documents", m_SearchFileTypeDocumentsMap) && readPreference;
			readPreference = readSection(readXml, "Multimedia", m_SearchFileTypeMultimediaMap) && readPreference;

			// The tag groups that follow are read while Tags is the current group element.
			m_element = null;
			m_element = m_document.createElement("Tags");
			root.appendChild(m_element);

			readPreference = readSection(readXml, "Business", m_SearchTagBusinessMap) && readPreference;
			readPreference = readSection(readXml, "Industry", m_SearchTagIndustryMap) && readPreference;
			readPreference = readSection(readXml, "Lifestyle", m_SearchTagLifeStyleMap) && readPreference;
			readPreference = readSection(readXml, "Nature", m_SearchTagNatureMap) && readPreference;
			readPreference = readSection(readXml, "Vectors", m_SearchTagVectorsMap) && readPreference;
			// Cleared so no later readSection call sees a stale group element.
			m_element = null;

			if (readPreference)
			{
				// The file is written as UTF-8 with an XML declaration and two-space indentation;
				// the indent amount is set under both the Xalan and XSLT property names.
				TransformerFactory transformerFactory = TransformerFactory.newInstance();
				Transformer transformer = transformerFactory.newTransformer();
				transformer.setOutputProperty("encoding", "utf-8");
				transformer.setOutputProperty("omit-xml-declaration", "no");
				transformer.setOutputProperty("indent", "yes");
				transformer.setOutputProperty("{http://xml.apache.org/xalan}indent-amount", "2");
				transformer.setOutputProperty("{http://xml.apache.org/xslt}indent-amount", "2");
				var source = new DOMSource(m_document);
				var jeditPrefsFile = new java.io.File(targetFile);
				var result = new StreamResult(jeditPrefsFile);
				transformer.transform(source, result);
			}
			return readPreference;
		}
		catch (java.lang.Exception exc)
		{
			CQConnectorUtil.WriteStackToLog(getStackTrace(exc));
			return false;
		}
	}
}
