/*
 * Handles lock tokens, version labels and dependency walks for repository nodes, and sends
 * per-node work to a shared executor through ExecuteTask. Lock-token lists come from the user's
 * preference node or, if that fails, from the everyone-group preference. RemoveToken writes the
 * pruned list back. Delete walks and dependency walks fan out into tasks that share an
 * AtomicBoolean stop flag or a ConcurrentHashSet, and removeFilesFromCQ skips paths already
 * recorded in m_nodePathMap. Query lookups build a parameter string, run it through executeQuery
 * and read the resulting JSON file. Most methods log caught Java exceptions and return null, false
 * or nothing instead of throwing.
 */
using System;
using System.IO;
using System.Text;
using System.Threading;
using System.Collections.Generic;
using System.Collections.Concurrent;
using org.json.simple; //For JSON
using org.json.simple.parser; //For JSON
using org.w3c.dom;

public partial class CQConnectorInterface : java.lang.Object
{
	/// <summary>
	/// Returns the user's lock-token entries from their preference node when that node exists and
	/// holds a non-empty list. Otherwise it reads the everyone-group preference file named after
	/// the user, and it returns null when a Java exception is caught and logged.
	/// </summary>
	public static java.util.List getLockTokenInfo(string cmsSession, string userId)
	{
		try
		{
			CQNode cqNode = userPrefNode(cmsSession, userId);
			CQConnectorUtil.WriteStringToLog("Get User Lock TOKEN preference", userId);
			if (cqNode != null && cqNode.exists() && !cqNode.getFmPreference().isEmpty())
			{
				return cqNode.getFmPreference();
			}
			CQConnectorUtil.WriteStringToLog("Get Everyone Lock TOKEN preference");
			return MyHttpClient.GetGroupPreferenceNodeInfo(cmsSession, COMMON_EVERYONE_FOLDER + "/" + COMMON_PREFERENCE_FILE + "/" + userId + ".1.json", userId);
		}
		catch (global::System.Exception receivedException)
		{
			// Maps the .NET exception to a java.lang.Exception and rethrows anything that does not
			// map, so only Java exceptions are swallowed; the other catch blocks here work the
			// same way.
			global::java.lang.Exception t = global::IKVM.Runtime.ByteCodeHelper.MapException<global::java.lang.Exception>(receivedException, global::IKVM.Runtime.ByteCodeHelper.MapFlags.None);
			if (t == null)
			{
				throw;
			}
			CQConnectorUtil.WriteStackToLog(t);
		}
		return null;
	}

	/// <summary>
	/// Prerun runs on the caller's thread before the task is queued, so whatever it prepares is in
	/// place before the executor can start the task.
	/// </summary>
	public static void ExecuteTask(CQTask task)
	{
		task.Prerun();
		m_executor.execute(task);
	}

	/// <summary>
	/// Removes from the user's lock-token list each entry that matches a token in the global
	/// node-token set, then saves the list. Nothing is written when the token set is empty or the
	/// list comes back null.
	/// </summary>
	private void RemoveToken(string cmsSession, string _User_Id)
	{
		try
		{
			ConcurrentHashSet tokens = CQNodeToken.GetNodeTokenList();
			if (tokens.isEmpty())
			{
				return;
			}
			global::java.util.List list = getLockTokenInfo(cmsSession, _User_Id);
			if (list == null)
			{
				return;
			}
			global::java.util.Iterator iterator = tokens.iterator();
			while (iterator.hasNext())
			{
				CQNodeToken nodeToken = (CQNodeToken)iterator.next();
				for (int i = 0; i < list.size(); i++)
				{
					string entry = (string)list.get(i);
					// The path is the text before the first "::"; for "/a/b.xml::tk9::170" that is
					// "/a/b.xml".
					string entryPath = entry.Substring(0, entry.IndexOf("::", StringComparison.Ordinal));
					if (entryPath.Equals(nodeToken.getNodePath()))
					{
						// The token is the text after the first "::", cut at the last "::" if one
						// remains: "tk9::170" becomes "tk9", while an entry "/a/b.xml::tk9" keeps
						// "tk9" because no further separator follows.
						string entryToken = entry.Substring(entry.IndexOf("::", StringComparison.Ordinal) + 2);
						int timeIndex = entryToken.LastIndexOf("::", StringComparison.Ordinal);
						if (timeIndex != -1)
						{
							entryToken = entryToken.Substring(0, timeIndex);
						}
						if (entryToken.Equals(nodeToken.getLockToken()))
						{
							// Removing at i and breaking at once keeps the index valid and drops
							// at most one entry per node token.
							list.remove(i);
							break;
						}
					}
				}
			}
			// The list is saved even when no entry matched.
			setLockTockenInfo(cmsSession, _User_Id, list);
		}
		catch (global::System.Exception receivedException)
		{
			global::java.lang.Exception t = global::IKVM.Runtime.ByteCodeHelper.MapException<global::java.lang.Exception>(receivedException, global::IKVM.Runtime.ByteCodeHelper.MapFlags.None);
			if (t == null)
			{
				throw;
			}
			CQConnectorUtil.WriteStackToLog(getStackTrace(t));
		}
	}

	/// <summary>
	/// Checks and records the path as one step under the lock, so among concurrent callers only the
	/// first for a given path gets false and goes on. dumpNodeMap runs inside the lock each time a
	/// new path is added.
	/// </summary>
	private bool fileAlreadyProcessed(string nodePath)
	{
		lock (m_nodePathMap)
		{
			if (m_nodePathMap.contains(nodePath))
			{
				CQConnectorUtil.WriteStringToLog("  {syncronizeMap} CACHE HIT ", nodePath);
				return true;
			}
			m_nodePathMap.add(nodePath);
			dumpNodeMap();
		}
		return false;
	}

	/// <summary>
	/// Queues one AddVersionLabelTask per path in m_newNodePathSet between initExecutor and
	/// exitExecutor.
	/// </summary>
	private void addVersionLabelOnAllNodes(string cmsSession, string versionLabel)
	{
		initExecutor();
		global::java.util.Iterator iterator = m_newNodePathSet.iterator();
		while (iterator.hasNext())
		{
			string nodeFilePath = (string)iterator.next();
			ExecuteTask(new AddVersionLabelTask(this, nodeFilePath, cmsSession, versionLabel));
		}
		exitExecutor();
	}

	/// <summary>
	/// Reports whether the search result for a folder shows checked-out nodes. A file node is
	/// replaced by its parent folder, so "/content/docs/a.xml" becomes "/content/docs", and a
	/// missing parent gives false.
	/// </summary>
	public virtual bool folderHasLockedNodes(string cmsSession, CQNode cqNode)
	{
		try
		{
			global::java.lang.StringBuilder stringBuilder = new global::java.lang.StringBuilder();
			string userID = MyHttpClient.GetUserID(cmsSession);
			string nodePath = cqNode.getPath();
			if (IsValidFileNodeType(cqNode.getNodeType()))
			{
				CQConnectorUtil.WriteStringToLog("{ShowResult} Get Parent", nodePath);
				CQNode parentNode = new CQNode(cmsSession, null, nodePath.Substring(0, nodePath.LastIndexOf('/')), userID);
				if (!parentNode.exists())
				{
					return false;
				}
				cqNode = parentNode;
				CQConnectorUtil.WriteStringToLog("{ShowResult} Get Parent", nodePath, true);
			}
			// Parameters are joined with '&'. The DAM filters are added only when the node,
			// possibly now the parent, is a DAM asset, and paging is fixed at limit -1, offset 0.
			stringBuilder.append("p.hitwriter=full&");
			CQConnectorUtil.WriteStringToLog("{ShowResult} Node allows DAM", nodePath);
			if (cqNode.isDamAsset())
			{
				stringBuilder.append("mainasset=true&");
				stringBuilder.append("type=dam:Asset&");
			}
			CQConnectorUtil.WriteStringToLog("{ShowResult} Node allows DAM", nodePath, true);
			stringBuilder.append("orderby=path&");
			stringBuilder.append("path=" + cqNode.getPath() + "&");
			stringBuilder.append("p.limit=-1&");
			stringBuilder.append("p.offset=0");
			CQConnectorUtil.WriteStringToLog("{ShowResult} Execute Query", nodePath);
			string resultFile = executeQuery(cmsSession, stringBuilder);
			CQConnectorUtil.WriteStringToLog("{ShowResult} Execute Query", nodePath, true);
			// An empty result-file path means the query produced nothing, which counts as no
			// locked nodes.
			if (resultFile.Length != 0)
			{
				return checkSearchResultHasCheckedOutNodes(cmsSession, resultFile);
			}
		}
		catch (global::System.Exception receivedException)
		{
			global::java.lang.Exception t = global::IKVM.Runtime.ByteCodeHelper.MapException<global::java.lang.Exception>(receivedException, global::IKVM.Runtime.ByteCodeHelper.MapFlags.None);
			if (t == null)
			{
				throw;
			}
			// By this point cqNode may already be the parent folder, so the logged path can differ
			// from the one passed in.
			CQConnectorUtil.WriteStackToLog(t, cqNode.getPath());
			SetErrorMessage(t.getMessage());
		}
		return false;
	}

	/// <summary>
	/// Returns early when the shared flag is already cleared, when the path was handled before or
	/// when the node no longer exists. A checked-out node clears the flag, which stops every task
	/// sharing it at its next check.
	/// </summary>
	private void removeFilesFromCQ(string cmsSession, CQNode cqNode, bool recurse, global::java.util.concurrent.atomic.AtomicBoolean threadProcessing)
	{
		if (!threadProcessing.get())
		{
			return;
		}
		if (fileAlreadyProcessed(cqNode.getPath()))
		{
			return;
		}
		string nodePath = cqNode.getPath();
		CQConnectorUtil.WriteStringToLog("DELETE NODE: started...", nodePath);
		if (!cqNode.exists())
		{
			CQConnectorUtil.WriteStringToLog("DELETE NODE: Node already deleted. Success", nodePath);
			return;
		}
		if (cqNode.isCheckedOut())
		{
			CQConnectorUtil.WriteStringToLog("DELETE NODE: Node already checkedout. Failure", nodePath);
			threadProcessing.set(false);
			return;
		}
		if (recurse)
		{
			global::java.util.List list = cqNode.getFmDependents();
			global::java.util.Iterator iterator = list.iterator();
			while (iterator.hasNext())
			{
				string dependentPath = (string)iterator.next();
				// Checked again for each dependent, so a checked-out node found by another task
				// stops further queuing here.
				if (!threadProcessing.get())
				{
					return;
				}
				// Dependents are resolved against the node's folder including the trailing slash,
				// so "/a/b/c.xml" gives "/a/b/". A null relative path skips that dependent.
				string relativePath = relativizeNodePath(nodePath.Substring(0, nodePath.LastIndexOf('/') + 1), dependentPath);
				if (relativePath != null)
				{
					ExecuteTask(new DeleteDependentTask(this, relativePath, cmsSession, cqNode, recurse, threadProcessing));
				}
			}
		}
	}

	/// <summary>
	/// Reads the whole file as UTF-8 text. The stream is closed in finally even when the copy
	/// fails, and a caught Java exception yields null.
	/// </summary>
	private string readJsonFile(string filePath)
	{
		try
		{
			global::java.io.FileInputStream fileInputStream = new global::java.io.FileInputStream(filePath);
			try
			{
				global::java.io.InputStreamReader inputStreamReader = new global::java.io.InputStreamReader(fileInputStream, "UTF-8");
				global::java.io.StringWriter stringWriter = new global::java.io.StringWriter();
				global::org.apache.commons.io.IOUtils.copy(inputStreamReader, stringWriter);
				return stringWriter.toString();
			}
			finally
			{
				fileInputStream.close();
			}
		}
		catch (global::System.Exception receivedException)
		{
			global::java.lang.Exception t = global::IKVM.Runtime.ByteCodeHelper.MapException<global::java.lang.Exception>(receivedException, global::IKVM.Runtime.ByteCodeHelper.MapFlags.None);
			if (t == null)
			{
				throw;
			}
			CQConnectorUtil.WriteStackToLog(getStackTrace(t));
		}
		return null;
	}

	/// <summary>
	/// Parses a query result file and returns the first hit whose jcr:path still exists as a node.
	/// It returns null when total is zero, when no hit exists or when a Java exception is caught.
	/// </summary>
	private CQNode matchVersionHistoryNode(string cmsSession, string jsonFile)
	{
		try
		{
			global::org.json.simple.parser.JSONParser jsonParser = new global::org.json.simple.parser.JSONParser();
			string json = readJsonFile(jsonFile);
			global::org.json.simple.JSONObject jsonObject = (global::org.json.simple.JSONObject)jsonParser.parse(json);
			// The parser stores JSON integers as Java Long, hence the cast before reading total.
			long total = ((global::java.lang.Long)jsonObject.get("total")).longValue();
			if (total > 0L)
			{
				string userId = MyHttpClient.GetUserID(cmsSession);
				global::org.json.simple.JSONArray jsonArray = (global::org.json.simple.JSONArray)jsonObject.get("hits");
				global::java.util.Iterator iterator = jsonArray.iterator();
				while (iterator.hasNext())
				{
					global::org.json.simple.JSONObject hit = (global::org.json.simple.JSONObject)iterator.next();
					string nodePath = (string)hit.get("jcr:path");
					CQNode cqNode = new CQNode(cmsSession, null, nodePath, userId);
					if (cqNode.exists())
					{
						return cqNode;
					}
				}
			}
		}
		catch (global::System.Exception receivedException)
		{
			global::java.lang.Exception t = global::IKVM.Runtime.ByteCodeHelper.MapException<global::java.lang.Exception>(receivedException, global::IKVM.Runtime.ByteCodeHelper.MapFlags.None);
			if (t == null)
			{
				throw;
			}
			CQConnectorUtil.WriteStackToLog(t);
		}
		return null;
	}

	/// <summary>
	/// Searches version storage for text matching the given version-history value and resolves the
	/// result file through matchVersionHistoryNode.
	/// </summary>
	private CQNode getVersionHistoryNode(string cmsSession, string versionHistory)
	{
		try
		{
			global::java.lang.StringBuilder stringBuilder = new global::java.lang.StringBuilder();
			stringBuilder.append("p.hitwriter=full&");
			stringBuilder.append("orderby=path&");
			stringBuilder.append("path=" + JCR_VERSION_STORAGE + "&");
			stringBuilder.append("fulltext=" + versionHistory + "&");
			stringBuilder.append("p.limit=-1&");
			stringBuilder.append("p.offset=0");
			string resultFile = executeQuery(cmsSession, stringBuilder);
			if (resultFile.Length != 0)
			{
				return matchVersionHistoryNode(cmsSession, resultFile);
			}
		}
		catch (global::System.Exception receivedException)
		{
			global::java.lang.Exception t = global::IKVM.Runtime.ByteCodeHelper.MapException<global::java.lang.Exception>(receivedException, global::IKVM.Runtime.ByteCodeHelper.MapFlags.None);
			if (t == null)
			{
				throw;
			}
			CQConnectorUtil.WriteStackToLog(t);
			SetErrorMessage(t.getMessage());
		}
		return null;
	}

	/// <summary>
	/// Reads the node's version-label property into name/value pairs, with the label name first and
	/// its version second. Returns null for empty text or a caught error.
	/// </summary>
	private global::java.util.List getAllVersionLabels(string cmsSession, CQNode node)
	{
		try
		{
			string tmpText = MyHttpClient.GetNodeVersionLabels(cmsSession, node.getPath() + "/" + JCR_VERSION_LABELS);
			if (tmpText == null || tmpText.Length == 0)
			{
				return null;
			}
			// Braces are removed from {"rel":"1.0","old":"1.1"}. Splitting on "," between quotes
			// gives "rel":"1.0 and old":"1.1". Each piece then splits on ":" and loses its quotes,
			// which gives (rel, 1.0) and (old, 1.1).
			tmpText = tmpText.Replace('{', ' ').Replace('}', ' ').Trim();
			string[] array = tmpText.Length == 0 ? null : tmpText.Split(new string[] { "\",\"" }, StringSplitOptions.None);
			if (array == null)
			{
				return null;
			}
			global::java.util.ArrayList list = new global::java.util.ArrayList();
			for (int i = 0; i < array.Length; i++)
			{
				string[] parts = array[i].Split(new string[] { "\":\"" }, StringSplitOptions.None);
				// Pieces without a ":" separator between quotes are skipped rather than failing.
				if (parts.Length < 2)
				{
					continue;
				}
				parts[0] = parts[0].Replace('"', ' ').Trim();
				parts[1] = parts[1].Replace('"', ' ').Trim();
				list.add(new global::org.apache.http.message.BasicNameValuePair(parts[0], parts[1]));
			}
			return list;
		}
		catch (global::System.Exception receivedException)
		{
			global::java.lang.Exception t = global::IKVM.Runtime.ByteCodeHelper.MapException<global::java.lang.Exception>(receivedException, global::IKVM.Runtime.ByteCodeHelper.MapFlags.None);
			if (t == null)
			{
				throw;
			}
			CQConnectorUtil.WriteStackToLog(t);
		}
		return null;
	}

	/// <summary>
	/// Joins with commas the names of all pairs whose value equals value. For example, (rel,1.0),
	/// (old,1.1), (qa,1.0) with value 1.0 give "rel,qa", and no match gives an empty string.
	/// </summary>
	private string getVersionLabels(global::java.util.List labels, string value)
	{
		global::java.lang.StringBuilder stringBuilder = new global::java.lang.StringBuilder();
		global::java.util.Iterator iterator = labels.iterator();
		while (iterator.hasNext())
		{
			global::org.apache.http.NameValuePair nameValuePair = (global::org.apache.http.NameValuePair)iterator.next();
			if (nameValuePair.getValue().Equals(value))
			{
				stringBuilder.append(nameValuePair.getName() + ",");
			}
		}
		if (stringBuilder.length() > 0)
		{
			// Drops the trailing comma left by the loop.
			return stringBuilder.deleteCharAt(stringBuilder.lastIndexOf(",")).toString();
		}
		return stringBuilder.toString();
	}

	/// <summary>
	/// Queues one DependencyTask per dependent of the node, all sharing doc and the nodes set. A
	/// caught error stops the loop and is only logged.
	/// </summary>
	private void getDependencyData(CQNode node, string cmsSession, global::org.w3c.dom.Document doc, bool recurse, ConcurrentHashSet nodes)
	{
		string nodePath = node.getPath();
		try
		{
			global::java.util.List fmDependents = node.getFmDependents();
			global::java.util.Iterator iterator = fmDependents.iterator();
			while (iterator.hasNext())
			{
				string dependent = (string)iterator.next();
				ExecuteTask(new DependencyTask(this, dependent, nodePath, cmsSession, node, doc, nodes, recurse));
			}
		}
		catch (global::System.Exception receivedException)
		{
			global::java.lang.Exception t = global::IKVM.Runtime.ByteCodeHelper.MapException<global::java.lang.Exception>(receivedException, global::IKVM.Runtime.ByteCodeHelper.MapFlags.None);
			if (t == null)
			{
				throw;
			}
			CQConnectorUtil.WriteStackToLog(t);
		}
	}
}
