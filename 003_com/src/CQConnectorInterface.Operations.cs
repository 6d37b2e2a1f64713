/*
 * Holds the shared machinery behind the node commands: resetting the per-operation state, starting
 * and draining the static executor, checking names, and the download, checkout, token, upload,
 * check-in, delete and search steps. Operations queue CQTask objects, such as
 * DependentCheckoutTask and CancelCheckoutInit, through ExecuteTask; those tasks call back into
 * static members and record failures in the shared executor's missing-file list, task status and
 * error counts. The same instance fields (m_nodePathMap, m_newNodePathSet, m_propertyMap,
 * m_uploadMainNodePath) and the static CQNodeToken list collect results while tasks run, and are
 * read only after exitExecutor has drained the pool. For that reason each operation must call
 * ClearOperationState, then initExecutor, then exitExecutor, in that order, before it reads those
 * results.
 */
using System;
using javax.xml.parsers;
using javax.xml.transform;
using javax.xml.transform.dom;
using javax.xml.transform.stream;
using org.w3c.dom;

// Operation state, the executor's start and end, names, folders, downloads, checkout and tokens, upload, check-in,
// cancel, delete, search, and the status the host reads afterwards.
public partial class CQConnectorInterface
{
	/// <summary>
	/// checkIfNodeNameIsValid tests every character against this set with IndexOf; a dot inside a
	/// name is allowed, and only the whole names "." and ".." are refused.
	/// </summary>
	private static readonly string m_refusedNameChars = "/:[]*|";

	// Each operation starts without the last one's messages, missing files, errors, caches, queued properties and tokens
	// (released tokens left by a cancel or check-in must not be written back as held); uploads and checkouts (false) keep
	// the per-file error counts.
	private void ClearOperationState(bool clearCounts)
	{
		m_executor.ClearTaskMessage();
		m_executor.ClearMissingFileList();
		m_executor.InitTaskStatus();
		m_executor.SetInternalError(0);
		if (clearCounts)
		{
			m_executor.ClearCountMap();
		}
		// CRXNodeDelete deletes every path in m_nodePathMap, so clearing it here keeps paths from
		// an earlier operation out of a later delete.
		m_nodePathMap.clear();
		// CRXNodeCheckin reports success only when this set is non-empty, so it must start empty
		// for each operation.
		m_newNodePathSet.clear();
		m_propertyMap.clear();
		m_uploadMainNodePath = null;
		CQNodeToken.ClearNodeTokenList();
		CQConnectorUtil.ClearLogStack();
	}

	private static void nodeInternalError()
	{
		// Records an internal error on the shared executor, which the host reads through
		// GetInternalError.
		m_executor.InternalError();
	}

	private static void initExecutor()
	{
		// exitExecutor shuts the pool down, so this must be called before every batch of tasks;
		// CRXNodeDelete calls the pair twice.
		m_executor.initCQExecutor();
	}

	// Tasks start further tasks, so the pool is shut only once no task is left.
	private static void exitExecutor()
	{
		while (CQTask.getConcurrentTasks().get() > 0)
		{
			// Polls every 10 ms; awaitTermination below then waits with no practical time limit.
			System.Threading.Thread.Sleep(10);
		}
		m_executor.shutdown();
		m_executor.awaitTermination(long.MaxValue, java.util.concurrent.TimeUnit.MILLISECONDS);
	}

	// A name the repository refuses: empty, "." or "..", or holding a character JCR does not allow in names (or a control character).
	private static bool checkIfNodeNameIsValid(string nodeName, bool isFile)
	{
		// Examples: "a.fm" passes; "  " fails after Trim; "a/b" and "x*" fail on a refused
		// character; a name holding a tab fails because the tab is below the space character.
		if (nodeName == null || nodeName.Trim().Length == 0 || nodeName.Equals(".") || nodeName.Equals(".."))
		{
			return false;
		}
		foreach (char c in nodeName)
		{
			if (c < ' ' || m_refusedNameChars.IndexOf(c) >= 0)
			{
				return false;
			}
		}
		return true;
	}

	internal static bool IsValidFileNodeType(string nodeType)
	{
		// Only these two node types count as files; nodeElement, CRXNodeDelete and the search
		// treat every other type as a folder.
		return NT_FILE.Equals(nodeType) || DAM_ASSET.Equals(nodeType);
	}

	private string addFolderName(string cmsSession, CQNode parentNode, string folderName, bool alreadyExistAsError)
	{
		// The parent's isDamAsset flag is passed on to CreateFolder, and on success the path is
		// composed from the parent path and name rather than read back from the server.
		if (MyHttpClient.CreateFolder(cmsSession, parentNode.getPath(), folderName, parentNode.isDamAsset()))
		{
			return parentNode.getPath() + "/" + folderName;
		}
		SetErrorMessage("Folder could not be created: " + parentNode.getPath() + "/" + folderName);
		return null;
	}

	// The local copy of a node below m_currentDir; a read-only copy when asked or when the node is not checked out by me.
	private string downloadContent2(string cmsSession, CQNode node, string nodePath, bool overwrite, bool readOnly)
	{
		// The local path is m_currentDir followed by the repository path with slashes turned to
		// backslashes, so the working folder mirrors the repository tree.
		string localPath = (m_currentDir + nodePath).Replace('/', '\\');
		// With overwrite false an existing local file is returned untouched, including its current
		// read-only state.
		if (!overwrite && new java.io.File(localPath).exists())
		{
			return localPath;
		}
		if (!MyHttpClient.GetNodeContent(cmsSession, nodePath, localPath))
		{
			// A failed download is recorded in the missing-file list and yields null, which the
			// callers turn into a null result.
			AddToMissingFile(nodePath);
			return null;
		}
		if (readOnly || !node.isCheckedOutByCurrentUser())
		{
			CQConnectorUtil.makeLocalFileReadOnly(localPath);
		}
		return localPath;
	}

	// The main file and, recursively, the dependents named in jcr:content/fmDependents (relative to the main file).
	private string downloadNodeAndDependents(string cmsSession, CQNode node, string nodePath, bool readOnly)
	{
		// A path that fileAlreadyProcessed reports is skipped and yields null.
		if (fileAlreadyProcessed(nodePath))
		{
			return null;
		}
		string localPath = downloadContent2(cmsSession, node, nodePath, true, readOnly);
		java.util.Iterator iterator = node.getFmDependents().iterator();
		while (iterator.hasNext())
		{
			// Dependents are resolved against the main file's folder: for "/content/x/main.fm" the
			// base is "/content/x/", and a null result from relativizeNodePath skips that entry.
			string dependentPath = relativizeNodePath(nodePath.Substring(0, nodePath.LastIndexOf('/') + 1), (string)iterator.next());
			if (dependentPath == null)
			{
				continue;
			}
			CQNode dependent = new CQNode(cmsSession, null, dependentPath, node.getUserID());
			if (!dependent.exists())
			{
				// A dependent missing on the server is recorded in the missing-file list, and the
				// remaining dependents are still fetched.
				AddToMissingFile(dependentPath);
				continue;
			}
			downloadNodeAndDependents(cmsSession, dependent, dependentPath, readOnly);
		}
		return localPath;
	}

	// Lock (unless already mine) and download (a copy already mine is kept unless overwrite); dependents are checked out
	// by tasks of their own.
	private string checkoutFiles(string cmsSession, CQNode node, string nodePath, bool overwrite, string userId, bool recursive)
	{
		string localPath = (m_currentDir + nodePath).Replace('/', '\\');
		// Unlike the download path, an already processed node here returns its local path rather
		// than null.
		if (fileAlreadyProcessed(nodePath))
		{
			return localPath;
		}
		bool mine = node.isCheckedOutByCurrentUser();
		if (!mine)
		{
			if (node.isCheckedOut())
			{
				// This message contains nodePath, which is how CRXNodeCheckout's substring test on
				// the missing-file list turns the result into null.
				setListOfMissingFile(nodePath + " is locked by " + node.getLockOwner());
				return null;
			}
			if (!TryNodeCheckout(this, cmsSession, node, nodePath, overwrite, userId, localPath))
			{
				return null;
			}
			// This is set before the download so that downloadContent2 leaves the newly locked
			// file writable; without it the freshly checked-out copy would be made read-only.
			node.setCheckedOutByCurrentUser(true);
		}
		// A freshly locked node (mine false) is always downloaded; a node already mine is
		// downloaded only when overwrite is set, otherwise its local copy is kept.
		localPath = downloadContent2(cmsSession, node, nodePath, overwrite || !mine, false);
		if (recursive)
		{
			java.util.Iterator iterator = node.getFmDependents().iterator();
			while (iterator.hasNext())
			{
				string dependentPath = relativizeNodePath(nodePath.Substring(0, nodePath.LastIndexOf('/') + 1), (string)iterator.next());
				if (dependentPath != null)
				{
					// Each dependent is checked out on the pool instead of in this thread, which
					// is why exitExecutor has to wait for tasks that tasks have queued.
					ExecuteTask(new DependentCheckoutTask(this, cmsSession, dependentPath, overwrite, userId));
				}
			}
		}
		return localPath;
	}

	/// <summary>
	/// Carries a dependent's checkout onto a pool thread; the node is loaded again there from its
	/// path and the stored user id.
	/// </summary>
	internal sealed class DependentCheckoutTask : CQTask
	{
		private readonly CQConnectorInterface connector;
		private readonly string session;
		private readonly string nodePath;
		private readonly bool overwrite;
		private readonly string userId;

		internal DependentCheckoutTask(CQConnectorInterface connector, string session, string nodePath, bool overwrite, string userId) : base("DependentCheckoutTask")
		{
			this.connector = connector;
			this.session = session;
			this.nodePath = nodePath;
			this.overwrite = overwrite;
			this.userId = userId;
		}

		public override void RunInternal()
		{
			CQNode node = new CQNode(session, null, nodePath, userId);
			if (!node.exists())
			{
				// A dependent missing on the server ends up in the missing-file list instead of
				// failing the whole checkout.
				AddToMissingFile(nodePath);
				return;
			}
			CheckoutFilesBatch(connector, session, node, nodePath, overwrite, userId, true);
		}
	}

	// Adds the tokens taken in this operation to the user's stored list as "path::token::local file time (ms)".
	private void WriteTokenInfo(string cmsSession, string userId)
	{
		ConcurrentHashSet tokens = CQNodeToken.GetNodeTokenList();
		if (tokens.isEmpty())
		{
			return;
		}
		// Entries are written in the form "path::token::time", and the time is 0 when a token has
		// no local file path.
		java.util.List stored = getLockTokenInfo(cmsSession, userId);
		java.util.ArrayList list = new java.util.ArrayList();
		java.util.Iterator iterator = tokens.iterator();
		while (iterator.hasNext())
		{
			CQNodeToken token = (CQNodeToken)iterator.next();
			long fileTime = token.getFilePath() == null ? 0L : new java.io.File(token.getFilePath()).lastModified();
			list.add(token.getNodePath() + "::" + token.getLockToken() + "::" + fileTime);
		}
		// The new tokens go first; a stored entry is kept only if getTokenInfoFromList finds
		// nothing for its path in the new list, and entries with no "::" after the first character
		// are dropped.
		for (int i = 0; stored != null && i < stored.size(); i++)
		{
			string entry = (string)stored.get(i);
			if (entry.IndexOf("::", StringComparison.Ordinal) > 0 && getTokenInfoFromList(cmsSession, entry.Substring(0, entry.IndexOf("::", StringComparison.Ordinal)), list) == null)
			{
				list.add(entry);
			}
		}
		setLockTockenInfo(cmsSession, userId, list);
		// Clearing the list here stops a later WriteTokenInfo in the same operation from adding
		// the same tokens again.
		CQNodeToken.ClearNodeTokenList();
	}

	// The explicit lock of one node (the check-out without download of the explicit lock/unlock mode).
	public virtual bool LockNode(string cmsSession, string nodePath)
	{
		ClearOperationState();
		m_currentDir = CQConnectorUtil.getWorkingApplicationDir(cmsSession);
		try
		{
			string userId = MyHttpClient.GetUserID(cmsSession);
			CQNode node = new CQNode(cmsSession, null, nodePath, userId);
			if (!node.exists())
			{
				return false;
			}
			if (!node.isLockable())
			{
				// A node that cannot be locked yet has locking turned on first, so the lock below
				// can succeed.
				enableLocking(cmsSession, nodePath);
			}
			string token = lockNode(cmsSession, nodePath, userId);
			if (token == null)
			{
				setListOfMissingFile(nodePath + " can't be locked.");
				return false;
			}
			// The local path is stored with the token so that WriteTokenInfo can record the local
			// file's modification time.
			appendLockToken(nodePath, token, userId, (m_currentDir + nodePath).Replace('/', '\\'));
			WriteTokenInfo(cmsSession, userId);
			return true;
		}
		catch (java.lang.Exception exc)
		{
			CQConnectorUtil.WriteStackToLog(exc, nodePath);
			SetErrorMessage(exc.getMessage());
			return false;
		}
	}

	private void uploadAllNodes(string cmsSession, CQNode parentNode, java.util.ArrayList fileNodes, string context)
	{
		if (fileNodes.isEmpty())
		{
			return;
		}
		// The first file node is treated as the main file, and its path goes to every upload task.
		string mainFilePath = ((CQFileNode)fileNodes.get(0)).getFile();
		// One set is shared by all upload tasks of this call.
		ConcurrentHashSet createdFolders = new ConcurrentHashSet();
		java.util.Iterator iterator = fileNodes.iterator();
		while (iterator.hasNext())
		{
			ExecuteTask(new FileUploadWrapperTask(this, (CQFileNode)iterator.next(), parentNode.getPath(), mainFilePath, context, createdFolders, cmsSession, parentNode, parentNode.getUserID()));
		}
	}

	// Sends the properties queued by the upload or check-in (mixins, fmDependents) in one Sling POST.
	private static void updateProperties(string cmsSession, string nodePath, java.util.concurrent.ConcurrentHashMap propertyMap)
	{
		if (propertyMap.isEmpty())
		{
			return;
		}
		MyHttpClient.UpdateProperties(cmsSession, nodePath, propertyMap);
		// Clearing the map after sending means a second call in the same operation sends nothing.
		propertyMap.clear();
	}

	internal static bool ExecuteCheckin(string cmsSession, CQNode node, string localFilePath, string nodePath, string versionLabel, string[] dependents, java.util.List tokenInfoList)
	{
		// Exposes the check-in of one node to the tasks; the work is done by updateContentOfNode.
		return updateContentOfNode(cmsSession, node, localFilePath, nodePath, versionLabel, dependents, tokenInfoList);
	}

	// Check-in of the files the job XML lists (local copies below the working folder): upload, unlock, version label.
	public virtual bool CRXNodeCheckin(string cmsSession, string xmlFileName, string versionLabel)
	{
		ClearOperationState(false);
		m_currentDir = CQConnectorUtil.getWorkingApplicationDir(cmsSession);
		try
		{
			string userId = MyHttpClient.GetUserID(cmsSession);
			java.util.ArrayList fileNodes = CQXmlParser.parseXML(xmlFileName);
			// The stored tokens are read before the in-memory token list is cleared, and every
			// check-in task gets that same list.
			java.util.List tokens = getLockTokenInfo(cmsSession, userId);
			CQNodeToken.ClearNodeTokenList();
			CQConnectorUtil.WriteStringToLog("{NodeCheckin}");
			initExecutor();
			java.util.Iterator iterator = fileNodes.iterator();
			while (iterator.hasNext())
			{
				ExecuteTask(new CheckinOrUploadTask(cmsSession, (CQFileNode)iterator.next(), versionLabel, userId, m_currentDir.getPath(), m_RepositoryIsCQ, tokens));
			}
			exitExecutor();
			CQConnectorUtil.WriteStringToLog("{NodeCheckin}", true);
			// Properties queued by the check-in tasks are posted once to the root path, after all
			// tasks have finished.
			updateProperties(cmsSession, "/", m_propertyMap);
			if (versionLabel != null && versionLabel.Length != 0)
			{
				addVersionLabelOnAllNodes(cmsSession, versionLabel);
			}
			RemoveToken(cmsSession, userId);
		}
		catch (java.lang.Exception exc)
		{
			CQConnectorUtil.WriteStackToLog(exc, xmlFileName);
			SetErrorMessage(exc.getMessage());
			return false;
		}
		// True only when no file went missing and at least one node path was recorded in
		// m_newNodePathSet, so a job XML with no files gives false.
		return m_executor.IsMissingFileListEmpty() && !m_newNodePathSet.isEmpty();
	}

	/// <summary>
	/// Wraps the whole cancel as a single pool task; its only output is the shared task status, set
	/// to false when the cancel fails.
	/// </summary>
	internal sealed class CancelCheckoutInit : CQTask
	{
		private readonly CQConnectorInterface connector;
		private readonly string session;
		private readonly string nodePath;
		private readonly bool revertAll;
		private readonly bool revertUnchanged;
		private readonly string userId;
		private readonly java.util.List tokens;

		internal CancelCheckoutInit(CQConnectorInterface connector, string session, string nodePath, bool revertAll, bool revertUnchanged, string userId, java.util.List tokens) : base("CancelCheckoutInit")
		{
			this.connector = connector;
			this.session = session;
			this.nodePath = nodePath;
			this.revertAll = revertAll;
			this.revertUnchanged = revertUnchanged;
			this.userId = userId;
			this.tokens = tokens;
		}

		// Revert all: the dependents too; revert unchanged: files changed since the checkout are kept.
		public override void RunInternal()
		{
			CQNode node = new CQNode(session, null, nodePath, userId);
			if (!connector.allNodeCancelCheckout(session, node, nodePath, userId, revertAll, revertUnchanged, tokens))
			{
				m_executor.SetTaskStatus(false);
			}
		}
	}

	// Delete a node with its dependents, or a folder; refused while something in it is checked out.
	public virtual bool CRXNodeDelete(string cmsSession, string nodePath, bool withDependents)
	{
		ClearOperationState();
		try
		{
			string userId = MyHttpClient.GetUserID(cmsSession);
			CQNode node = new CQNode(cmsSession, null, nodePath, userId);
			if (!node.exists())
			{
				return false;
			}
			// Only folders are checked for locked content beforehand; a file node goes straight to
			// removeFilesFromCQ.
			if (!IsValidFileNodeType(node.getNodeType()) && folderHasLockedNodes(cmsSession, node))
			{
				setListOfMissingFile(nodePath + " has checked out files.");
				return false;
			}
			// A single flag is shared by both phases and by every delete task, so any failure
			// makes the whole delete report false.
			java.util.concurrent.atomic.AtomicBoolean success = new java.util.concurrent.atomic.AtomicBoolean(true);
			initExecutor();
			removeFilesFromCQ(cmsSession, node, withDependents, success);
			exitExecutor();
			if (!success.get())
			{
				setListOfMissingFile(nodePath + " has checked out files.");
				return false;
			}
			// The second phase runs only after removeFilesFromCQ has finished on the first pool,
			// and deletes each path collected in m_nodePathMap.
			initExecutor();
			java.util.Iterator iterator = m_nodePathMap.iterator();
			while (iterator.hasNext())
			{
				ExecuteTask(new DeleteNodeTask(this, (string)iterator.next(), cmsSession, node.getPath(), success));
			}
			exitExecutor();
			return success.get();
		}
		catch (java.lang.Exception exc)
		{
			CQConnectorUtil.WriteStackToLog(exc, nodePath);
			SetErrorMessage(exc.getMessage());
			return false;
		}
	}

	private string executeQuery(string cmsSession, java.lang.StringBuilder query)
	{
		// The query result is saved to a file named by a new GUID plus the metadata suffix, and
		// null becomes "" so callers never get null.
		string file = MyHttpClient.GetMetaDataInfo(cmsSession, "/bin/querybuilder.json?" + query.toString(), System.Guid.NewGuid() + MyHttpClient._METADATA_);
		return file ?? "";
	}

	// The query-builder parameters from the advanced-search XML (the entries chosen in the XML CQReadPreference wrote).
	private java.lang.StringBuilder buildQuery(string queryFile)
	{
		try
		{
			java.io.File file = new java.io.File(queryFile);
			if (!file.exists())
			{
				return null;
			}
			DocumentBuilderFactory factory = DocumentBuilderFactory.newInstance();
			// External entities are turned off before the search XML is parsed.
			factory.setFeature("http://xml.org/sax/features/external-general-entities", false);
			factory.setFeature("http://xml.org/sax/features/external-parameter-entities", false);
			Document doc = factory.newDocumentBuilder().parse(file);
			java.lang.StringBuilder query = new java.lang.StringBuilder();
			// Reset to 1 on every build, so the section readers below always start from the same
			// value.
			m_prefix = 1;
			readNodeAttribute(doc, "Path", "path", "value", query);
			readNodeAttribute(doc, "Text", "fulltext", "value", query);
			readSearchTypeAndTagSection(doc, query, 1);
			readDateBetweenSection(doc, query, 3);
			// The fixed tail asks for full hits ordered by path, with limit -1 and offset 0 so no
			// paging applies.
			query.append("p.hitwriter=full&orderby=path&p.limit=-1&p.offset=0");
			return query;
		}
		catch (java.lang.Exception exc)
		{
			// A parse or read failure is logged, and null stands for "no query".
			CQConnectorUtil.WriteStackToLog(getStackTrace(exc));
			return null;
		}
	}

	private string createSearchResult(string cmsSession, string jsonFile)
	{
		org.json.simple.JSONObject result = (org.json.simple.JSONObject)new org.json.simple.parser.JSONParser().parse(readJsonFile(jsonFile));
		Document document = DocumentBuilderFactory.newInstance().newDocumentBuilder().newDocument();
		Element root = document.createElement("root");
		document.appendChild(root);
		string userId = MyHttpClient.GetUserID(cmsSession);
		java.util.Iterator iterator = ((org.json.simple.JSONArray)result.get("hits")).iterator();
		while (iterator.hasNext())
		{
			// Each hit is loaded again as a CQNode, and only existing nodes of a file type are put
			// in the result.
			CQNode node = new CQNode(cmsSession, null, (string)((org.json.simple.JSONObject)iterator.next()).get("jcr:path"), userId);
			if (node.exists() && IsValidFileNodeType(node.getNodeType()))
			{
				root.appendChild(nodeElement(document, node));
			}
		}
		// The result always goes to the same file under %TEMP%, so each search overwrites the
		// last.
		return writeXml(document, java.lang.System.getenv("TEMP") + "\\CQSearch.xml");
	}

	// The children of a node as <node> elements; folders get filetype "folder".
	private static void parseJson(string cmsSession, org.json.simple.JSONObject json, Element parent, Document document, string parentPath, string userId, string[] damFolders, bool sortChildren, bool showDamFilesOnly)
	{
		java.util.ArrayList names = new java.util.ArrayList();
		java.util.Iterator keys = json.keySet().iterator();
		while (keys.hasNext())
		{
			string name = (string)keys.next();
			// Only children that are JSON objects are taken, jcr:content is left out, and a
			// non-null damFolders list keeps only the names it contains.
			if (json.get(name) is org.json.simple.JSONObject && !name.Equals(JCR_CONTENT) && (damFolders == null || Array.IndexOf(damFolders, name) >= 0))
			{
				names.add(name);
			}
		}
		string[] sorted = (string[])names.toArray(new string[names.size()]);
		// Without sorting, children keep the key order of the parsed JSON object.
		if (sortChildren)
		{
			Array.Sort(sorted, StringComparer.Ordinal);
		}
		foreach (string name in sorted)
		{
			// The join avoids a double slash: parent "/" with child "content" gives "/content".
			CQNode child = new CQNode(cmsSession, null, (parentPath.EndsWith("/") ? parentPath : parentPath + "/") + name, userId);
			// showDamFilesOnly drops file nodes that are not DAM assets, while folders are always
			// kept.
			if (child.exists() && !(showDamFilesOnly && IsValidFileNodeType(child.getNodeType()) && !child.isDamAsset()))
			{
				parent.appendChild(nodeElement(document, child));
			}
		}
	}

	private static Element nodeElement(Document document, CQNode node)
	{
		string name = node.getName().Substring(node.getName().LastIndexOf('/') + 1);
		bool isFile = IsValidFileNodeType(node.getNodeType());
		Element element = document.createElement("node");
		element.setAttribute("name", name);
		element.setAttribute("serverpath", node.getPath());
		element.setAttribute("version", node.isVersionable() ? "latest" : "");
		element.setAttribute("createdon", node.getCreated() ?? "");
		element.setAttribute("ischeckedout", node.isCheckedOut() ? "True" : "False");
		// The file type is the text after the last dot, or the whole name when there is no dot:
		// "a.b.fm" gives "fm" and "readme" gives "readme".
		element.setAttribute("filetype", isFile ? name.Substring(name.LastIndexOf('.') + 1) : "folder");
		element.setAttribute("isCheckedOutByCurrentUser", node.isCheckedOutByCurrentUser() ? "True" : "False");
		// Always "True", since elements are built only for the current node state.
		element.setAttribute("isLatestVersion", "True");
		return element;
	}

	private static string writeXml(Document document, string fileName)
	{
		Transformer transformer = TransformerFactory.newInstance().newTransformer();
		// The file is written as indented UTF-8 with an XML declaration, and the file's path is
		// returned.
		transformer.setOutputProperty("encoding", "utf-8");
		transformer.setOutputProperty("omit-xml-declaration", "no");
		transformer.setOutputProperty("indent", "yes");
		java.io.File file = new java.io.File(fileName);
		transformer.transform(new DOMSource(document), new StreamResult(file));
		return file.toString();
	}

	// The state of the last operation, for the host.
	public virtual string GetTaskMessage() => m_executor.GetTaskMessage();

	/// <summary>
	/// The overloads taking nodeLocalPath ask the executor for the entry of that one local file
	/// instead of the whole operation.
	/// </summary>
	public virtual string GetTaskMessage(string nodeLocalPath) => m_executor.GetTaskMessage(nodeLocalPath);

	public virtual string GetMissingFileList() => m_executor.GetMissingFileList();

	public virtual string GetMissingFileList(string nodeLocalPath) => m_executor.GetMissingFileList(nodeLocalPath);

	public virtual bool IsMissingFileListEmpty() => m_executor.IsMissingFileListEmpty();

	public virtual bool IsMissingFileListEmpty(string nodeLocalPath) => m_executor.IsMissingFileListEmpty(nodeLocalPath);

	public virtual int GetInternalError() => m_executor.GetInternalError();

	public virtual int GetInternalError(string nodeLocalPath) => m_executor.GetInternalError(nodeLocalPath);

	/// <summary>
	/// Reads the flag that CancelCheckoutInit clears on failure.
	/// </summary>
	public virtual bool GetTaskStatus() => m_executor.GetTaskStatus();
}
