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
	public static java.util.List getLockTokenInfo(string cmsSession, string userId)
	{
		try
		{
			CQNode cqNode = userPrefNode(cmsSession, userId);
			CQConnectorUtil.WriteStringToLog("Get User Lock TOKEN preference", userId);
			bool flag = (object) cqNode != null && cqNode.exists() && !cqNode.getFmPreference().isEmpty();
			if (flag)
			{
				return cqNode.getFmPreference();
			}
			CQConnectorUtil.WriteStringToLog("Get Everyone Lock TOKEN preference");
			return MyHttpClient.GetGroupPreferenceNodeInfo(cmsSession, COMMON_EVERYONE_FOLDER + "/" + COMMON_PREFERENCE_FILE + "/" + userId + ".1.json", userId);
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

	public static void ExecuteTask(CQTask task)
	{
		task.Prerun();
		m_executor.execute(task);
	}

	private void RemoveToken(string cmsSession, string _User_Id)
	{
		try
		{
			ConcurrentHashSet concurrentHashSet = CQNodeToken.GetNodeTokenList();
			bool flag = concurrentHashSet.isEmpty();
			if (flag)
			{
				return;
			}
			global::java.util.List list = getLockTokenInfo(cmsSession, _User_Id);
			bool flag2 = list == null;
			if (flag2)
			{
				return;
			}
			global::java.util.Iterator iterator = concurrentHashSet.iterator();
			while (iterator.hasNext())
			{
				CQNodeToken cqnodeToken = (CQNodeToken)iterator.next();
				for (int num2 = 0; num2 < list.size(); num2++)
				{
					string entry = (string)list.get(num2);
					string text = entry.Substring(0, entry.IndexOf("::", StringComparison.Ordinal));
					string text2 = cqnodeToken.getLockToken();
					bool flag3 = text.Equals(cqnodeToken.getNodePath());
					if (flag3)
					{
						string text3 = (string)list.get(num2);
						int num3 = text3.IndexOf("::", StringComparison.Ordinal);
						string text4 = text3.Substring(num3 + 2);
						int num4 = text4.LastIndexOf("::", StringComparison.Ordinal);
						bool flag4 = num4 != -1;
						if (flag4)
						{
							text4 = text4.Substring(0, num4);
						}
						bool flag5 = text4.Equals(text2);
						if (flag5)
						{
							list.remove(num2);
							break;
						}
					}
				}
			}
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

	private bool fileAlreadyProcessed(string nodePath)
	{
		lock (m_nodePathMap)
		{
			bool contains = m_nodePathMap.contains(nodePath);
			if (contains)
			{
				CQConnectorUtil.WriteStringToLog("  {syncronizeMap} CACHE HIT ", nodePath);
				return true;
			}
			m_nodePathMap.add(nodePath);
			dumpNodeMap();
		}
		bool result = false;
		return result;
	}

	private void addVersionLabelOnAllNodes(string cmsSession, string userId)
	{
		initExecutor();
		global::java.util.Iterator iterator = m_newNodePathSet.iterator();
		while (iterator.hasNext())
		{
			string nodeFilePath = (string)iterator.next();
			ExecuteTask(new AddVersionLabelTask(this, nodeFilePath, cmsSession, userId));
		}
		exitExecutor();
	}

	public virtual bool folderHasLockedNodes(string cmsSession, CQNode cqNode)
	{
		try
		{
			global::java.lang.StringBuilder stringBuilder = new global::java.lang.StringBuilder();
			string userID = MyHttpClient.GetUserID(cmsSession);
			string text = cqNode.getPath();
			bool flag = IsValidFileNodeType(cqNode.getNodeType());
			if (flag)
			{
				CQConnectorUtil.WriteStringToLog("{ShowResult} Get Parent", text);
				CQNode cqNode2 = new CQNode(cmsSession, null, text.Substring(0, text.LastIndexOf('/')), userID);
				bool flag2 = !cqNode2.exists();
				if (flag2)
				{
					return false;
				}
				cqNode = cqNode2;
				CQConnectorUtil.WriteStringToLog("{ShowResult} Get Parent", text, true);
			}
			stringBuilder.append("p.hitwriter=full&");
			CQConnectorUtil.WriteStringToLog("{ShowResult} Node allows DAM", text);
			bool flag3 = cqNode.isDamAsset();
			if (flag3)
			{
				stringBuilder.append("mainasset=true&");
				stringBuilder.append("type=dam:Asset&");
			}
			CQConnectorUtil.WriteStringToLog("{ShowResult} Node allows DAM", text, true);
			stringBuilder.append("orderby=path&");
			stringBuilder.append("path=" + cqNode.getPath() + "&");
			stringBuilder.append("p.limit=-1&");
			stringBuilder.append("p.offset=0");
			CQConnectorUtil.WriteStringToLog("{ShowResult} Execute Query", text);
			string text2 = executeQuery(cmsSession, stringBuilder);
			CQConnectorUtil.WriteStringToLog("{ShowResult} Execute Query", text, true);
			bool flag4 = text2.Length == 0;
			if (!flag4)
			{
				return checkSearchResultHasCheckedOutNodes(cmsSession, text2);
			}
		}
		catch (global::System.Exception receivedException)
		{
			global::java.lang.Exception t = global::IKVM.Runtime.ByteCodeHelper.MapException<global::java.lang.Exception>(receivedException, global::IKVM.Runtime.ByteCodeHelper.MapFlags.None);
			if (t == null)
			{
				throw;
			}
			CQConnectorUtil.WriteStackToLog(t, cqNode.getPath());
			SetErrorMessage(t.getMessage());
		}
		return false;
	}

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
		string text = cqNode.getPath();
		CQConnectorUtil.WriteStringToLog("DELETE NODE: started...", text);
		bool exists = cqNode.exists();
		if (!exists)
		{
			CQConnectorUtil.WriteStringToLog("DELETE NODE: Node already deleted. Success", text);
			return;
		}
		bool flag = cqNode.isCheckedOut();
		if (flag)
		{
			CQConnectorUtil.WriteStringToLog("DELETE NODE: Node already checkedout. Failure", text);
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
				if (!threadProcessing.get())
				{
					return;
				}
				string relativePath = relativizeNodePath(text.Substring(0, text.LastIndexOf('/') + 1), dependentPath);
				if (relativePath != null)
				{
					ExecuteTask(new DeleteDependentTask(this, relativePath, cmsSession, cqNode, recurse, threadProcessing));
				}
			}
		}
	}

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

	private CQNode matchVersionHistoryNode(string cmsSession, string jsonFile)
	{
		try
		{
			global::org.json.simple.parser.JSONParser jsonParser = new global::org.json.simple.parser.JSONParser();
			string text = readJsonFile(jsonFile);
			global::org.json.simple.JSONObject jsonObject = (global::org.json.simple.JSONObject)jsonParser.parse(text);
			long num = ((global::java.lang.Long)((global::java.util.HashMap)jsonObject).get("total")).longValue();
			bool flag = num > 0L;
			if (flag)
			{
				string text2 = MyHttpClient.GetUserID(cmsSession);
				global::org.json.simple.JSONArray jsonArray = (global::org.json.simple.JSONArray)((global::java.util.HashMap)jsonObject).get("hits");
				global::java.util.Iterator iterator = ((global::java.util.ArrayList)jsonArray).iterator();
				while (iterator.hasNext())
				{
					object obj = iterator.next();
					global::org.json.simple.JSONObject jsonObject2 = (global::org.json.simple.JSONObject)obj;
					string nodePath = (string)((global::java.util.HashMap)jsonObject2).get("jcr:path");
					CQNode cqNode = new CQNode(cmsSession, null, nodePath, text2);
					bool flag2 = cqNode.exists();
					if (flag2)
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

	private CQNode getVersionHistoryNode(string cmsSession, string filePath)
	{
		try
		{
			global::java.lang.StringBuilder stringBuilder = new global::java.lang.StringBuilder();
			stringBuilder.append("p.hitwriter=full&");
			stringBuilder.append("orderby=path&");
			stringBuilder.append("path=" + JCR_VERSION_STORAGE + "&");
			stringBuilder.append("fulltext=" + filePath + "&");
			stringBuilder.append("p.limit=-1&");
			stringBuilder.append("p.offset=0");
			string text = executeQuery(cmsSession, stringBuilder);
			bool flag = text.Length != 0;
			if (flag)
			{
				CQNode cqNode = matchVersionHistoryNode(cmsSession, text);
				return cqNode;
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

	private global::java.util.List getAllVersionLabels(string cmsSession, CQNode node)
	{
		try
		{
			string tmpText = MyHttpClient.GetNodeVersionLabels(cmsSession, node.getPath() + "/" + JCR_VERSION_LABELS);
			bool flag = tmpText == null || tmpText.Length == 0;
			if (flag)
			{
				return null;
			}
			tmpText = tmpText.Replace('{', ' ').Replace('}', ' ').Trim();
			string[] array = tmpText.Length == 0 ? null : tmpText.Split(new string[] { "\",\"" }, StringSplitOptions.None);
			if (array == null)
			{
				return null;
			}
			global::java.util.ArrayList list = new global::java.util.ArrayList();
			for (int num = 0; num < array.Length; num++)
			{
				string text = array[num];
				string[] parts = text.Split(new string[] { "\":\"" }, StringSplitOptions.None);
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

	private string getVersionLabels(global::java.util.List labels, string value)
	{
		global::java.lang.StringBuilder stringBuilder = new global::java.lang.StringBuilder();
		global::java.util.Iterator iterator = labels.iterator();
		while (iterator.hasNext())
		{
			global::org.apache.http.NameValuePair nameValuePair = (global::org.apache.http.NameValuePair)iterator.next();
			bool flag = nameValuePair.getValue().Equals(value);
			if (flag)
			{
				stringBuilder.append(nameValuePair.getName() + ",");
			}
		}
		bool flag2 = stringBuilder.length() > 0;
		if (flag2)
		{
			return stringBuilder.deleteCharAt(stringBuilder.lastIndexOf(",")).toString();
		}
		return stringBuilder.toString();
	}

	private void getDependencyData(CQNode node, string tmpText, global::org.w3c.dom.Document doc, bool recurse, ConcurrentHashSet nodes)
	{
		string text = node.getPath();
		try
		{
			global::java.util.List fmDependents = node.getFmDependents();
			global::java.util.Iterator iterator = fmDependents.iterator();
			while (iterator.hasNext())
			{
				string tmp = (string)iterator.next();
				ExecuteTask(new DependencyTask(this, tmp, text, tmpText, node, doc, nodes, recurse));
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
