using java.io;
using java.util;
using java.util.concurrent;
using org.apache.http;
using org.apache.http.auth;
using org.apache.http.client;
using org.apache.http.client.entity;
using org.apache.http.client.methods;
using org.apache.http.client.protocol;
using org.apache.http.client.utils;
using org.apache.http.entity;
using org.apache.http.impl.auth;
using org.apache.http.impl.client;
using org.apache.http.impl.conn;
using org.apache.http.message;
using org.apache.http.util;
using org.apache.commons.httpclient.util;
using org.apache.commons.io;
using org.json.simple;
using org.json.simple.parser;
using com.google.gson;

/// <summary>
/// All members are static, and per-session state lives only in the map below, so callers never
/// create an instance and pass a session string to every call instead.
/// </summary>
public class MyHttpClient
{
	/// <summary>
	/// The same header name is read from the LOCK response in LockNode and sent back with the token
	/// in UnlockNode, so the two methods must agree on it.
	/// </summary>
	private const string LOCK_TOKEN_HEADER = "Lock-Token";

	/// <summary>
	/// Public and writable static; the static constructor gives it its starting file name, and
	/// nothing in this class reads it.
	/// </summary>
	public static string _METADATA_;

	/// <summary>
	/// Maps each session string to its HttpRequestInfo. InitHttpClient adds entries,
	/// LogoutHttpClient removes them, and every request method reads them, so a missing entry makes
	/// the lookup return null and the next call on it throw.
	/// </summary>
	private static ConcurrentHashMap m_SessionHttpClientMap;

	static MyHttpClient()
	{
		_METADATA_ = "metadata.json";
		// Created once per process, so all threads and sessions share one map; the concurrent type
		// lets them add, read and remove entries without extra locking.
		m_SessionHttpClientMap = new ConcurrentHashMap();
	}

	/// <summary>
	/// Sends an HTTP DELETE for nodeuri relative to the session's host and returns true only for a
	/// 200 to 399 status. Any other status or any exception ends with false and a "BAD" log line.
	/// </summary>
	public static bool Delete(string cmsSession, string nodeuri)
	{
		try
		{
			HttpRequestInfo info = (HttpRequestInfo)m_SessionHttpClientMap.get(cmsSession);
			CloseableHttpClient client = info.getClient();
			HttpHost host = info.getTargetHost();
			// encodeQuery percent-encodes characters that are not allowed in a URL but leaves '+'
			// alone. Replacing it with %2b keeps a literal plus in a node name from being read by
			// the server as a space; for example "/a/b+c" is sent as "/a/b%2bc".
			string url = URIUtil.encodeQuery(host.toURI() + nodeuri);
			HttpDelete request = new HttpDelete(url.Replace("+", "%2b"));
			// Each call gets a new context from HttpRequestInfo.getContext, which carries the
			// session's credentials; the client and host are shared by every call for the session.
			HttpResponse response = client.execute(host, request, info.getContext());
			int status = response.getStatusLine().getStatusCode();
			CQConnectorUtil.WriteStringToLog("HTTP DELETE Response status is: " + status, nodeuri);
			// Redirect codes up to 399 are counted as success as well as 2xx, and this range check
			// is repeated in every request method below.
			if (status >= 200 && status < 400)
			{
				// Consuming the entity releases the pooled connection. The pool holds only
				// MYTHREADS connections, so responses left unconsumed would use it up and block
				// later requests.
				EntityUtils.consume(response.getEntity());
				CQConnectorUtil.WriteStringToLog("HTTP DELETE Response is Ok", nodeuri);
				return true;
			}
			EntityUtils.consume(response.getEntity());
		}
		catch (System.Exception ex)
		{
			// An unknown session (a null map entry) also lands here, as a null dereference, and
			// then falls through to the false result.
			CQConnectorUtil.WriteStackToLog(ex, nodeuri);
		}
		CQConnectorUtil.WriteStringToLog("HTTP DELETE: Response is BAD", nodeuri);
		return false;
	}

	/// <summary>
	/// Sets up and checks a session. It parses the server URL, builds a pooled client, registers
	/// the HttpRequestInfo, and probes the server. It returns true only when the probe returns
	/// content; otherwise it removes the entry and returns false.
	/// </summary>
	public static bool InitHttpClient(string cmsSession, string server, string userName, string password, string workspace)
	{
		try
		{
			java.net.URL url = new java.net.URL(server);
			PoolingHttpClientConnectionManager connectionManager = new PoolingHttpClientConnectionManager();
			// Both the total pool size and the per-route limit are set to MYTHREADS. All requests
			// go to one host, so up to that many requests can run at once.
			connectionManager.setMaxTotal(CQConnectorInterface.MYTHREADS);
			connectionManager.setDefaultMaxPerRoute(CQConnectorInterface.MYTHREADS);
			CloseableHttpClient client = HttpClients.custom().setConnectionManager(connectionManager).build();
			HttpHost host = new HttpHost(url.getHost(), url.getPort(), url.getProtocol());
			HttpRequestInfo info = new HttpRequestInfo(client, host, new UsernamePasswordCredentials(userName, password), workspace);
			// The entry has to be stored before the probe below, because GetMetaDataInfoAsString
			// finds the client through this map. Calling again with a session string that is
			// already in use replaces its old entry.
			m_SessionHttpClientMap.put(cmsSession, info);
			// An empty path makes the probe a GET of the bare host URI. Bad credentials or an
			// unreachable server give null (a non-2xx/3xx status or an exception), which leads to
			// the cleanup below.
			string result = GetMetaDataInfoAsString(cmsSession, "");
			if (result != null)
			{
				return true;
			}
			// Removes the entry created above so that a failed session does not stay registered.
			LogoutHttpClient(cmsSession);
		}
		catch (System.Exception ex)
		{
			CQConnectorUtil.WriteStackToLog(ex);
			LogoutHttpClient(cmsSession);
		}
		return false;
	}

	/// <summary>
	/// Finds the home path of a user account. It queries the authorizables listing filtered by
	/// username and returns the "home" value of the first entry whose principal equals username and
	/// whose type is "user", both compared case-insensitively. It returns null if there is no match
	/// or on any failure.
	/// </summary>
	public static string GetPreferenceNodePath(string cmsSession, string username)
	{
		// The username is appended unencoded; GetMetaDataInfoAsString encodes the whole URL
		// afterwards, so encoding it here as well would encode it twice.
		string url = "/bin/security/authorizables.json?filter=" + username;
		try
		{
			CQConnectorUtil.WriteStringToLog("Trying to get user preference node", "nodeuri");
			string content = GetMetaDataInfoAsString(cmsSession, url);
			JSONParser parser = new JSONParser();
			// If the GET failed, content is null and parsing throws; a body that is a JSON array
			// throws on the cast. The catch turns both cases into the null result.
			JSONObject json = (JSONObject)parser.parse(content);
			if (json.containsKey("authorizables"))
			{
				object authorizables = json.get("authorizables");
				if (authorizables is JSONArray)
				{
					JSONArray array = (JSONArray)authorizables;
					for (int index = 0; index < array.size(); index++)
					{
						if (array.get(index) is JSONObject)
						{
							JSONObject entry = (JSONObject)array.get(index);
							// Entries without all three keys are skipped rather than failing, so a
							// partial listing can still match a later entry.
							if (entry.containsKey("principal") && entry.containsKey("type") && entry.containsKey("home"))
							{
								object principal = entry.get("principal");
								object type = entry.get("type");
								// The type check keeps group entries out: a group whose principal
								// happens to equal the username does not match unless its type is
								// "user".
								if (string.Equals(principal.ToString(), username, System.StringComparison.OrdinalIgnoreCase) && string.Equals(type.ToString(), "user", System.StringComparison.OrdinalIgnoreCase))
								{
									object home = entry.get("home");
									return home.ToString();
								}
							}
						}
					}
				}
			}
		}
		catch (System.Exception ex)
		{
			CQConnectorUtil.WriteStackToLog(ex, url);
		}
		CQConnectorUtil.WriteStringToLog("!!! GetPreferenceNodePath :: Response is BAD !!!", url);
		return null;
	}

	/// <summary>
	/// Returns the user name stored for the session at InitHttpClient time, not one confirmed by
	/// the server. An unknown session throws inside the try and gives null.
	/// </summary>
	public static string GetUserID(string cmsSession)
	{
		try
		{
			return ((HttpRequestInfo)m_SessionHttpClientMap.get(cmsSession)).GetUserCredentials().getUserName();
		}
		catch (System.Exception ex)
		{
			CQConnectorUtil.WriteStackToLog(ex);
		}
		return null;
	}

	/// <summary>
	/// Appends ".1.json" to the path and reports true when GetMetaDataInfoAsString returns a body.
	/// A missing node, a failed request, and a successful response with no entity all give false.
	/// </summary>
	public static bool PathExists(string session, string path)
	{
		return GetMetaDataInfoAsString(session, path + ".1.json") != null;
	}

	/// <summary>
	/// Convenience overload that allows the single retry on NoSuchElementException described at the
	/// full version.
	/// </summary>
	public static string GetMetaDataInfoAsString(string cmsSession, string nodeuri)
	{
		return GetMetaDataInfoAsString(cmsSession, nodeuri, true);
	}

	/// <summary>
	/// Only removes the map entry; the client stays as it is. The catch swallows any exception,
	/// such as the one a null key raises, so logout does not throw.
	/// </summary>
	public static void LogoutHttpClient(string cmsSession)
	{
		try
		{
			m_SessionHttpClientMap.remove(cmsSession);
		}
		catch (System.Exception)
		{
		}
	}

	/// <summary>
	/// Posts form fields to nodePath to set or remove properties. Each map value must be an
	/// ArrayList of strings: each string becomes one field with that key, and an empty list sends
	/// the key with no value, which this code logs as a removal.
	/// </summary>
	public static bool UpdateProperties(string cmsSession, string nodePath, ConcurrentHashMap propsMap)
	{
		try
		{
			HttpRequestInfo info = (HttpRequestInfo)m_SessionHttpClientMap.get(cmsSession);
			CloseableHttpClient client = info.getClient();
			HttpHost host = info.getTargetHost();
			HttpPost request = new HttpPost(URIUtil.encodeQuery(host.toURI() + nodePath));
			ArrayList parameters = new ArrayList();
			// "_charset_" is sent first in every property POST here, so the server decodes the
			// other fields as UTF-8, matching the entity encoding below.
			parameters.add(new BasicNameValuePair("_charset_", "utf-8"));
			Iterator entries = propsMap.entrySet().iterator();
			while (entries.hasNext())
			{
				java.util.Map.Entry entry = (java.util.Map.Entry)entries.next();
				string key = (string)entry.getKey();
				ArrayList values = (ArrayList)entry.getValue();
				// For example {"a": ["x","y"], "b": []} encodes as _charset_=utf-8&a=x&a=y&b. The
				// null value writes the name without "=". The order of keys after _charset_
				// follows the map's iteration order, which is not defined.
				if (values.size() == 0)
				{
					parameters.add(new BasicNameValuePair(key, null));
					CQConnectorUtil.WriteStringToLog("HTTP UPDATE REMOVING PROPERTY", key);
				}
				else
				{
					Iterator valueIterator = values.iterator();
					while (valueIterator.hasNext())
					{
						string value = (string)valueIterator.next();
						parameters.add(new BasicNameValuePair(key, value));
						CQConnectorUtil.WriteStringToLog("HTTP UPDATE PROPERTIES: value = " + value, key);
					}
				}
			}
			UrlEncodedFormEntity entity = new UrlEncodedFormEntity(parameters, "UTF-8");
			request.setEntity(entity);
			HttpResponse response = client.execute(host, request, info.getContext());
			int status = response.getStatusLine().getStatusCode();
			// The body is consumed before the status is checked, so the connection is released on
			// both outcomes.
			EntityUtils.consume(response.getEntity());
			CQConnectorUtil.WriteStringToLog("HTTP UPDATE PROPERTIES: Response status is: " + status);
			if (status >= 200 && status < 400)
			{
				CQConnectorUtil.WriteStringToLog("HTTP UPDATE PROPERTIES: Response is OK");
				return true;
			}
		}
		catch (System.Exception ex)
		{
			CQConnectorUtil.WriteStackToLog(ex);
		}
		CQConnectorUtil.WriteStringToLog("HTTP UPDATE PROPERTIES: Response is BAD");
		return false;
	}

	/// <summary>
	/// Same lookup as PathExists but with ".0.json", returning the raw JSON text, or null on
	/// failure.
	/// </summary>
	public static string GetNodeVersionLabels(string session, string path)
	{
		return GetMetaDataInfoAsString(session, path + ".0.json");
	}

	/// <summary>
	/// Downloads nodeuri into a file named fileName in the directory from the TEMP environment
	/// variable and returns that full path. It returns null on a bad status, an empty entity or any
	/// exception.
	/// </summary>
	public static string GetMetaDataInfo(string cmsSession, string nodeuri, string fileName)
	{
		try
		{
			CQConnectorUtil.WriteStringToLog("Trying to get metadata", nodeuri);
			HttpRequestInfo info = (HttpRequestInfo)m_SessionHttpClientMap.get(cmsSession);
			CloseableHttpClient client = info.getClient();
			HttpHost host = info.getTargetHost();
			string url = URIUtil.encodeQuery(host.toURI() + nodeuri);
			HttpGet request = new HttpGet(url.Replace("+", "%2b"));
			HttpResponse response = client.execute(host, request, info.getContext());
			int status = response.getStatusLine().getStatusCode();
			CQConnectorUtil.WriteStringToLog("Response status is: " + status, nodeuri);
			if (status >= 200 && status < 400)
			{
				HttpEntity entity = response.getEntity();
				if (entity != null)
				{
					// Joins the path with a backslash, so the path shape assumes Windows. An
					// existing file at that path is replaced by WriteToFile.
					string filePath = java.lang.System.getenv("TEMP") + "\\" + fileName;
					// WriteToFile closes the entity's stream itself; the consume call that follows
					// then has nothing left to read.
					WriteToFile(entity.getContent(), filePath);
					EntityUtils.consume(entity);
					CQConnectorUtil.WriteStringToLog("Response is OK", nodeuri);
					return filePath;
				}
			}
			EntityUtils.consume(response.getEntity());
		}
		catch (System.Exception ex)
		{
			CQConnectorUtil.WriteStackToLog(ex, nodeuri);
		}
		CQConnectorUtil.WriteStringToLog("!!! GetMetaDataInfo :: Response is BAD !!!", nodeuri);
		return null;
	}

	/// <summary>
	/// Convenience overload that allows one retry on NoSuchElementException.
	/// </summary>
	public static bool CreateFolder(string session, string parent, string folder, bool isDAM)
	{
		return CreateFolder(session, parent, folder, isDAM, true);
	}

	/// <summary>
	/// Convenience overload that allows one retry on NoSuchElementException.
	/// </summary>
	public static bool PutNodeContent(string cmsSession, string uri, string fileName)
	{
		return PutNodeContent(cmsSession, uri, fileName, true);
	}

	/// <summary>
	/// Releases a WebDAV lock. It sends UNLOCK to the node under the workspace root path with the
	/// token from LockNode and returns true for a 200 to 399 status.
	/// </summary>
	public static bool UnlockNode(string cmsSession, string remoteURI, string lockToken)
	{
		try
		{
			HttpRequestInfo info = (HttpRequestInfo)m_SessionHttpClientMap.get(cmsSession);
			CloseableHttpClient client = info.getClient();
			HttpHost host = info.getTargetHost();
			// Unlike the plain GET/POST methods, the WebDAV calls prefix the node path with
			// getServerRootPath, so remoteURI must be relative to the workspace root, for example
			// "/content/x".
			string url = URIUtil.encodeQuery(host.toURI() + getServerRootPath(cmsSession) + remoteURI);
			CQConnectorUtil.WriteStringToLog("HTTP UNLOCK TOKEN ", url);
			UnlockMethod request = new UnlockMethod(java.net.URI.create(url));
			// LockNode strips the angle brackets from the token, and they are put back here
			// because the header carries the token in angle-bracket form; a token "abc" is sent as
			// "<abc>".
			request.addHeader(LOCK_TOKEN_HEADER, "<" + lockToken + ">");
			HttpResponse response = client.execute(host, request, info.getContext());
			int status = response.getStatusLine().getStatusCode();
			EntityUtils.consume(response.getEntity());
			if (status >= 200 && status < 400)
			{
				CQConnectorUtil.WriteStringToLog("HTTP UNLOCK TOKEN response is good, code = " + status, url);
				return true;
			}
			CQConnectorUtil.WriteStringToLog("HTTP UNLOCK TOKEN response is bad, code = " + status, url);
		}
		catch (System.Exception ex)
		{
			CQConnectorUtil.WriteStackToLog(ex, remoteURI);
		}
		return false;
	}

	/// <summary>
	/// Sends a WebDAV LABEL request that sets the given label on the node under the workspace root
	/// path. It returns the label on a 200 to 399 status and null otherwise.
	/// </summary>
	public static string SetNodeVersionLabel(string cmsSession, string nodeName, string label)
	{
		CQConnectorUtil.WriteStringToLog("HTTP LOCK TOKEN: ", nodeName);
		try
		{
			HttpRequestInfo info = (HttpRequestInfo)m_SessionHttpClientMap.get(cmsSession);
			CloseableHttpClient client = info.getClient();
			HttpHost host = info.getTargetHost();
			string url = URIUtil.encodeQuery(host.toURI() + getServerRootPath(cmsSession) + nodeName);
			LabelMethod request = new LabelMethod(java.net.URI.create(url));
			// SecurityElement.Escape replaces XML special characters in the label, so a label such
			// as "a<b" cannot break the XML body.
			string body = "<?xml version=\"1.0\" encoding=\"utf-8\" ?><D:label xmlns:D='DAV:'><D:set><D:label-name>" + System.Security.SecurityElement.Escape(label) + "</D:label-name></D:set>" + "</D:label>";
			StringEntity entity = new StringEntity(body, "UTF-8");
			entity.setContentType("application/xml");
			request.setEntity(entity);
			HttpResponse response = client.execute(host, request, info.getContext());
			int status = response.getStatusLine().getStatusCode();
			EntityUtils.consume(response.getEntity());
			if (status >= 200 && status < 400)
			{
				CQConnectorUtil.WriteStringToLog("HTTP LOCK TOKEN response is GOOD, code = " + status, nodeName);
				// The caller gets its own label string back as the success marker; nothing from
				// the response body is used.
				return label;
			}
			CQConnectorUtil.WriteStringToLog("HTTP LOCK TOKEN response is BAD, code = " + status, nodeName);
		}
		catch (System.Exception ex)
		{
			CQConnectorUtil.WriteStackToLog(ex, nodeName);
		}
		return null;
	}

	/// <summary>
	/// Downloads nodeuri into fileName and returns true only if the body was written. If the target
	/// file exists but cannot be renamed onto itself, it is treated as locked and the download is
	/// discarded.
	/// </summary>
	public static bool GetNodeContent(string cmsSession, string nodeuri, string fileName)
	{
		try
		{
			CQConnectorUtil.WriteStringToLog("HTTP DOWNLOAD FILE: " + fileName, nodeuri);
			HttpRequestInfo info = (HttpRequestInfo)m_SessionHttpClientMap.get(cmsSession);
			CloseableHttpClient client = info.getClient();
			HttpHost host = info.getTargetHost();
			string url = URIUtil.encodeQuery(host.toURI() + nodeuri);
			HttpGet request = new HttpGet(url.Replace("+", "%2b"));
			HttpResponse response = client.execute(host, request, info.getContext());
			int status = response.getStatusLine().getStatusCode();
			if (status >= 200 && status < 400)
			{
				CQConnectorUtil.WriteStringToLog("HTTP DOWNLOAD FILE response is GOOD = " + status, nodeuri);
				HttpEntity entity = response.getEntity();
				File file = new File(fileName);
				// The rename onto the file's own name changes nothing on disk; its failure is used
				// as the sign that another process holds the file, and a file that does not exist
				// yet skips the check.
				bool locked = file.exists() && !file.renameTo(file);
				if (locked)
				{
					// The entity is still consumed on this early return, so the connection goes
					// back to the pool.
					EntityUtils.consume(entity);
					CQConnectorUtil.WriteStringToLog("HTTP DOWNLOAD FILE not written to file PASS due to permissions", nodeuri);
					return false;
				}
				// A success status with no entity falls through to the "FAIL" and "BAD" log lines
				// and returns false.
				if (entity != null)
				{
					WriteToFile(entity.getContent(), fileName);
					EntityUtils.consume(entity);
					CQConnectorUtil.WriteStringToLog("HTTP DOWNLOAD FILE written to file PASS", nodeuri);
					return true;
				}
				CQConnectorUtil.WriteStringToLog("HTTP DOWNLOAD FILE written to file FAIL", nodeuri);
			}
			CQConnectorUtil.WriteStringToLog("HTTP DOWNLOAD FILE response is BAD = " + status, nodeuri);
			EntityUtils.consume(response.getEntity());
		}
		catch (System.Exception ex)
		{
			CQConnectorUtil.WriteStackToLog(ex, nodeuri);
		}
		return false;
	}

	/// <summary>
	/// Reads the JSON object at nodePath and returns the values stored under the key userId. An
	/// array gives one string per element and any other value gives its ToString. A missing key or
	/// any failure gives an empty list, not null.
	/// </summary>
	public static List GetGroupPreferenceNodeInfo(string cmsSession, string nodePath, string userId)
	{
		ArrayList result = new ArrayList();
		try
		{
			string content = GetMetaDataInfoAsString(cmsSession, nodePath);
			JSONParser parser = new JSONParser();
			JSONObject json = (JSONObject)parser.parse(content);
			if (json.containsKey(userId))
			{
				object value = json.get(userId);
				if (value is JSONArray)
				{
					JSONArray array = (JSONArray)value;
					Iterator iterator = array.iterator();
					while (iterator.hasNext())
					{
						object item = iterator.next();
						// A non-string element throws on the cast. The catch then returns the list
						// holding only the elements added before it.
						result.add((string)item);
					}
				}
				else
				{
					result.add(value.ToString());
				}
			}
		}
		catch (System.Exception ex)
		{
			CQConnectorUtil.WriteStackToLog(ex);
		}
		return result;
	}

	/// <summary>
	/// Posts the strings in lockTokenList as repeated "fmPreference" form fields to nodePath,
	/// skipping empty strings. An empty list sends one valueless "fmPreference" field. The status
	/// is only logged; no result is returned.
	/// </summary>
	public static void SetUserFMPreferneceInfo(string cmsSession, string nodePath, List lockTokenList)
	{
		try
		{
			HttpRequestInfo info = (HttpRequestInfo)m_SessionHttpClientMap.get(cmsSession);
			CloseableHttpClient client = info.getClient();
			HttpHost host = info.getTargetHost();
			HttpPost request = new HttpPost(URIUtil.encodeQuery(host.toURI() + nodePath));
			ArrayList parameters = new ArrayList();
			parameters.add(new BasicNameValuePair("_charset_", "utf-8"));
			// A list that is not empty but holds only empty strings adds no field at all, so the
			// POST then carries only _charset_.
			if (!lockTokenList.isEmpty())
			{
				Iterator iterator = lockTokenList.iterator();
				while (iterator.hasNext())
				{
					string token = (string)iterator.next();
					if (token.Length != 0)
					{
						parameters.add(new BasicNameValuePair("fmPreference", token));
					}
				}
			}
			else
			{
				parameters.add(new BasicNameValuePair("fmPreference", null));
			}
			UrlEncodedFormEntity entity = new UrlEncodedFormEntity(parameters, "UTF-8");
			request.setEntity(entity);
			HttpResponse response = client.execute(host, request, info.getContext());
			int status = response.getStatusLine().getStatusCode();
			EntityUtils.consume(response.getEntity());
			CQConnectorUtil.WriteStringToLog("HTTP UPDATE PROPERTIES: Response status is: " + status);
			if (status >= 200 && status < 400)
			{
				CQConnectorUtil.WriteStringToLog("HTTP UPDATE PROPERTIES: Response is OK");
			}
		}
		catch (System.Exception ex)
		{
			CQConnectorUtil.WriteStackToLog(ex);
		}
	}

	/// <summary>
	/// Same as the overload above, except the form field name is the given userName instead of
	/// "fmPreference". For example userName "u1" with tokens ["t1","t2"] posts u1=t1&amp;u1=t2.
	/// </summary>
	public static void SetUserFMPreferneceInfo(string cmsSession, string nodePath, string userName, List lockTokenList)
	{
		try
		{
			HttpRequestInfo info = (HttpRequestInfo)m_SessionHttpClientMap.get(cmsSession);
			CloseableHttpClient client = info.getClient();
			HttpHost host = info.getTargetHost();
			HttpPost request = new HttpPost(URIUtil.encodeQuery(host.toURI() + nodePath));
			ArrayList parameters = new ArrayList();
			parameters.add(new BasicNameValuePair("_charset_", "utf-8"));
			if (!lockTokenList.isEmpty())
			{
				Iterator iterator = lockTokenList.iterator();
				while (iterator.hasNext())
				{
					string token = (string)iterator.next();
					if (token.Length != 0)
					{
						parameters.add(new BasicNameValuePair(userName, token));
					}
				}
			}
			else
			{
				parameters.add(new BasicNameValuePair(userName, null));
			}
			UrlEncodedFormEntity entity = new UrlEncodedFormEntity(parameters, "UTF-8");
			request.setEntity(entity);
			HttpResponse response = client.execute(host, request, info.getContext());
			int status = response.getStatusLine().getStatusCode();
			EntityUtils.consume(response.getEntity());
			CQConnectorUtil.WriteStringToLog("HTTP UPDATE PROPERTIES: Response status is: " + status);
			if (status >= 200 && status < 400)
			{
				CQConnectorUtil.WriteStringToLog("HTTP UPDATE PROPERTIES: Response is OK");
			}
		}
		catch (System.Exception ex)
		{
			CQConnectorUtil.WriteStackToLog(ex);
		}
	}

	/// <summary>
	/// Takes an exclusive WebDAV write lock on the node under the workspace root path, recording
	/// owner in the lock body. It returns the Lock-Token header value without angle brackets, or
	/// null on a bad status, a missing header or any exception.
	/// </summary>
	public static string LockNode(string cmsSession, string nodeName, string owner)
	{
		CQConnectorUtil.WriteStringToLog("HTTP LOCK TOKEN: ", nodeName);
		try
		{
			HttpRequestInfo info = (HttpRequestInfo)m_SessionHttpClientMap.get(cmsSession);
			CloseableHttpClient client = info.getClient();
			HttpHost host = info.getTargetHost();
			string url = URIUtil.encodeQuery(host.toURI() + getServerRootPath(cmsSession) + nodeName);
			LockMethod request = new LockMethod(java.net.URI.create(url));
			// The owner text is XML-escaped before it is put inside the D:owner element; the lock
			// scope and type are fixed to exclusive and write.
			string body = "<?xml version=\"1.0\" encoding=\"utf-8\" ?><D:lockinfo xmlns:D='DAV:'><D:lockscope><D:exclusive/></D:lockscope><D:locktype><D:write/></D:locktype><D:owner>" + System.Security.SecurityElement.Escape(owner) + "</D:owner>" + "</D:lockinfo>";
			StringEntity entity = new StringEntity(body, "UTF-8");
			entity.setContentType("application/xml");
			request.setEntity(entity);
			HttpResponse response = client.execute(host, request, info.getContext());
			int status = response.getStatusLine().getStatusCode();
			EntityUtils.consume(response.getEntity());
			if (status >= 200 && status < 400)
			{
				CQConnectorUtil.WriteStringToLog("HTTP LOCK TOKEN response is GOOD, code = " + status, nodeName);
				// With no Lock-Token header in the response, getFirstHeader returns null and the
				// next line throws. The catch then makes the result null even though the status
				// was good.
				BufferedHeader header = (BufferedHeader)response.getFirstHeader(LOCK_TOKEN_HEADER);
				string token = header.getValue();
				// Strips every angle bracket, so "<abc>" becomes "abc"; UnlockNode adds them back
				// around the token.
				return token.Replace("<", "").Replace(">", "");
			}
			CQConnectorUtil.WriteStringToLog("HTTP LOCK TOKEN response is BAD, code = " + status, nodeName);
		}
		catch (System.Exception ex)
		{
			CQConnectorUtil.WriteStackToLog(ex, nodeName);
		}
		return null;
	}

	/// <summary>
	/// Convenience overload that allows one retry on NoSuchElementException.
	/// </summary>
	public static bool UpdateMixinProperties(string session, string path)
	{
		return UpdateMixinProperties(session, path, true);
	}

	/// <summary>
	/// Fetches the review comments for nodePath from the publishlistener endpoint with operation
	/// COMMENTS. It returns the body as UTF-8 text, or "" on a bad status, a missing entity or an
	/// exception.
	/// </summary>
	public static string GetReviewComments(string cmsSession, string nodePath)
	{
		// The session lookup is outside the try, so an unknown session throws out of this method
		// instead of giving the empty default; the other publishlistener methods below work the
		// same way.
		HttpRequestInfo info = (HttpRequestInfo)m_SessionHttpClientMap.get(cmsSession);
		CloseableHttpClient client = info.getClient();
		HttpHost host = info.getTargetHost();
		string result = "";
		try
		{
			string url = URIUtil.encodeQuery(host.toURI() + "/bin/publishlistener");
			ArrayList parameters = new ArrayList();
			parameters.add(new BasicNameValuePair("source", nodePath));
			parameters.add(new BasicNameValuePair("operation", "COMMENTS"));
			// Only the base URL goes through encodeQuery; the parameters are form-encoded by
			// URLEncodedUtils, so each is encoded once. For example source "/a b" becomes
			// source=%2Fa+b.
			url = url + "?" + URLEncodedUtils.format(parameters, "utf-8");
			HttpGet request = new HttpGet(url);
			HttpResponse response = client.execute(host, request, info.getContext());
			int status = response.getStatusLine().getStatusCode();
			if (status >= 200 && status < 400)
			{
				CQConnectorUtil.WriteStringToLog("HTTP GetReviewComments response is GOOD = " + status, url);
				HttpEntity entity = response.getEntity();
				if (entity != null)
				{
					// IOUtils.toString reads the whole stream, so the following consume has
					// nothing left to read.
					result = IOUtils.toString(entity.getContent(), "UTF-8");
					EntityUtils.consume(entity);
				}
			}
			else
			{
				CQConnectorUtil.WriteStringToLog("HTTP GetReviewComments response is BAD = " + status, url);
				EntityUtils.consume(response.getEntity());
			}
		}
		catch (System.Exception ex)
		{
			CQConnectorUtil.WriteStackToLog(ex);
		}
		return result;
	}

	/// <summary>
	/// Asks the publishlistener endpoint to start a review of nodePath with operation REVIEW. It
	/// returns true for a 200 to 399 status; the response body is discarded.
	/// </summary>
	public static bool StartReviewComments(string cmsSession, string nodePath)
	{
		HttpRequestInfo info = (HttpRequestInfo)m_SessionHttpClientMap.get(cmsSession);
		CloseableHttpClient client = info.getClient();
		HttpHost host = info.getTargetHost();
		bool result = false;
		try
		{
			string url = URIUtil.encodeQuery(host.toURI() + "/bin/publishlistener");
			ArrayList parameters = new ArrayList();
			parameters.add(new BasicNameValuePair("source", nodePath));
			parameters.add(new BasicNameValuePair("operation", "REVIEW"));
			url = url + "?" + URLEncodedUtils.format(parameters, "utf-8");
			HttpGet request = new HttpGet(url);
			HttpResponse response = client.execute(host, request, info.getContext());
			int status = response.getStatusLine().getStatusCode();
			if (status >= 200 && status < 400)
			{
				CQConnectorUtil.WriteStringToLog("HTTP StartReviewComments response is GOOD = " + status, url);
				result = true;
				HttpEntity entity = response.getEntity();
				if (entity != null)
				{
					EntityUtils.consume(entity);
				}
			}
			else
			{
				CQConnectorUtil.WriteStringToLog("HTTP StartReviewComments response is BAD = " + status, url);
				EntityUtils.consume(response.getEntity());
			}
		}
		catch (System.Exception ex)
		{
			CQConnectorUtil.WriteStackToLog(ex);
		}
		return result;
	}

	/// <summary>
	/// Adds a comment to nodePath through the publishlistener endpoint. It returns true for a 200
	/// to 399 status.
	/// </summary>
	public static bool AddReviewComment(string cmsSession, string nodePath, string comment)
	{
		HttpRequestInfo info = (HttpRequestInfo)m_SessionHttpClientMap.get(cmsSession);
		CloseableHttpClient client = info.getClient();
		HttpHost host = info.getTargetHost();
		bool result = false;
		try
		{
			string url = URIUtil.encodeQuery(host.toURI() + "/bin/publishlistener");
			ArrayList parameters = new ArrayList();
			parameters.add(new BasicNameValuePair("source", nodePath));
			parameters.add(new BasicNameValuePair("comment", comment));
			// The write operations name the parameter ":operation" with a leading colon, while the
			// GET operations above use plain "operation"; each call must use the spelling its
			// operation expects.
			parameters.add(new BasicNameValuePair(":operation", "ADDCOMMENT"));
			url = url + "?" + URLEncodedUtils.format(parameters, "utf-8");
			// This is a POST whose parameters all travel in the query string; no request entity is
			// set.
			HttpPost request = new HttpPost(url);
			HttpResponse response = client.execute(host, request, info.getContext());
			int status = response.getStatusLine().getStatusCode();
			if (status >= 200 && status < 400)
			{
				CQConnectorUtil.WriteStringToLog("HTTP AddReviewComment response is GOOD = " + status, url);
				result = true;
				HttpEntity entity = response.getEntity();
				if (entity != null)
				{
					EntityUtils.consume(entity);
				}
			}
			else
			{
				CQConnectorUtil.WriteStringToLog("HTTP AddReviewComment response is BAD = " + status, url);
				EntityUtils.consume(response.getEntity());
			}
		}
		catch (System.Exception ex)
		{
			CQConnectorUtil.WriteStackToLog(ex);
		}
		return result;
	}

	/// <summary>
	/// Posts a reply to the comment commentId on nodePath through the publishlistener endpoint with
	/// operation ADDREPLY. It returns true for a 200 to 399 status.
	/// </summary>
	public static bool AddReviewReply(string cmsSession, string nodePath, string commentId, string reply)
	{
		HttpRequestInfo info = (HttpRequestInfo)m_SessionHttpClientMap.get(cmsSession);
		CloseableHttpClient client = info.getClient();
		HttpHost host = info.getTargetHost();
		bool result = false;
		try
		{
			string url = URIUtil.encodeQuery(host.toURI() + "/bin/publishlistener");
			ArrayList parameters = new ArrayList();
			parameters.add(new BasicNameValuePair("source", nodePath));
			parameters.add(new BasicNameValuePair("commentId", commentId));
			parameters.add(new BasicNameValuePair("reply", reply));
			parameters.add(new BasicNameValuePair(":operation", "ADDREPLY"));
			url = url + "?" + URLEncodedUtils.format(parameters, "utf-8");
			HttpPost request = new HttpPost(url);
			HttpResponse response = client.execute(host, request, info.getContext());
			int status = response.getStatusLine().getStatusCode();
			if (status >= 200 && status < 400)
			{
				CQConnectorUtil.WriteStringToLog("HTTP AddReviewReply response is GOOD = " + status, url);
				result = true;
				HttpEntity entity = response.getEntity();
				if (entity != null)
				{
					EntityUtils.consume(entity);
				}
			}
			else
			{
				CQConnectorUtil.WriteStringToLog("HTTP AddReviewReply response is BAD = " + status, url);
				EntityUtils.consume(response.getEntity());
			}
		}
		catch (System.Exception ex)
		{
			CQConnectorUtil.WriteStackToLog(ex);
		}
		return result;
	}

	/// <summary>
	/// Runs a SEARCH_EX query under path. A query containing "FM_SEP" is split into an attribute
	/// name and value; any other query is sent as full text. It returns the JSON string list from
	/// the response, or an empty list on failure.
	/// </summary>
	public static List GetSearchResults(string cmsSession, string path, string query)
	{
		HttpRequestInfo info = (HttpRequestInfo)m_SessionHttpClientMap.get(cmsSession);
		CloseableHttpClient client = info.getClient();
		HttpHost host = info.getTargetHost();
		List result = new ArrayList();
		try
		{
			string url = URIUtil.encodeQuery(host.toURI() + "/bin/publishlistener");
			ArrayList parameters = new ArrayList();
			parameters.add(new BasicNameValuePair("path", path));
			if (query.Contains("FM_SEP"))
			{
				// The split treats "FM_SEP" as a Java regular expression and drops trailing empty
				// parts. "titleFM_SEPReport" gives attrname "title" and attrvalue "Report", while
				// "titleFM_SEP" gives a single part, so reading parts[1] throws and the catch
				// returns the empty list.
				string[] parts = java.lang.String.instancehelper_split(query, "FM_SEP");
				parameters.add(new BasicNameValuePair("attrname", parts[0]));
				parameters.add(new BasicNameValuePair("attrvalue", parts[1]));
			}
			else
			{
				parameters.add(new BasicNameValuePair("text", query));
			}
			parameters.add(new BasicNameValuePair("operation", "SEARCH_EX"));
			url = url + "?" + URLEncodedUtils.format(parameters, "utf-8");
			HttpGet request = new HttpGet(url);
			HttpResponse response = client.execute(host, request, info.getContext());
			int status = response.getStatusLine().getStatusCode();
			if (status >= 200 && status < 400)
			{
				CQConnectorUtil.WriteStringToLog("HTTP GetSearchResults response is GOOD = " + status, url);
				HttpEntity entity = response.getEntity();
				if (entity != null)
				{
					Gson gson = new Gson();
					string content = EntityUtils.toString(entity, "UTF-8");
					java.lang.reflect.Type listType = new StringListType().getType();
					// Gson parses the body into a List using the type from StringListType.
					result = (List)gson.fromJson(content, listType);
					// Gson returns null for an empty body, and that is replaced here so callers
					// get an empty list instead of null.
					if (result == null)
					{
						result = new ArrayList();
					}
					EntityUtils.consume(entity);
				}
			}
			else
			{
				CQConnectorUtil.WriteStringToLog("HTTP GetSearchResults response is BAD = " + status, url);
				EntityUtils.consume(response.getEntity());
			}
		}
		catch (System.Exception ex)
		{
			CQConnectorUtil.WriteStackToLog(ex);
		}
		return result;
	}

	/// <summary>
	/// Asks the publishlistener endpoint for the review status of one node and returns the first
	/// number in the JSON list it sends back, as an int. A bad status, an empty entity, an empty
	/// list or any exception leaves the result at 0.
	/// </summary>
	public static int IsUnderReview(string cmsSession, string nodePath)
	{
		HttpRequestInfo info = (HttpRequestInfo)m_SessionHttpClientMap.get(cmsSession);
		CloseableHttpClient client = info.getClient();
		HttpHost host = info.getTargetHost();
		int result = 0;
		try
		{
			string url = URIUtil.encodeQuery(host.toURI() + "/bin/publishlistener");
			ArrayList parameters = new ArrayList();
			// The path is wrapped as a one-element JSON array in text, so "/a/b" is sent as
			// ["/a/b"]. The path is not JSON-escaped before wrapping.
			parameters.add(new BasicNameValuePair("topics", "[\"" + nodePath + "\"]"));
			parameters.add(new BasicNameValuePair("operation", "REVIEWSTATUS"));
			url = url + "?" + URLEncodedUtils.format(parameters, "utf-8");
			HttpGet request = new HttpGet(url);
			HttpResponse response = client.execute(host, request, info.getContext());
			int status = response.getStatusLine().getStatusCode();
			if (status >= 200 && status < 400)
			{
				CQConnectorUtil.WriteStringToLog("HTTP IsUnderReview response is GOOD = " + status, url);
				HttpEntity entity = response.getEntity();
				if (entity != null)
				{
					Gson gson = new Gson();
					string content = EntityUtils.toString(entity, "UTF-8");
					java.lang.reflect.Type listType = new LongListType().getType();
					List values = (List)gson.fromJson(content, listType);
					// The value is read as a Long and narrowed with intValue, so a number above
					// int range wraps around. An empty list throws here, and the catch leaves the
					// result at 0.
					result = ((java.lang.Long)values.get(0)).intValue();
					EntityUtils.consume(entity);
				}
			}
			else
			{
				CQConnectorUtil.WriteStringToLog("HTTP IsUnderReview response is BAD = " + status, url);
				EntityUtils.consume(response.getEntity());
			}
		}
		catch (System.Exception ex)
		{
			CQConnectorUtil.WriteStackToLog(ex);
		}
		return result;
	}

	/// <summary>
	/// Sets the status of the comment commentId on nodePath through the publishlistener endpoint
	/// with operation COMMENTSTATUSCHANGE. It returns true for a 200 to 399 status. The HTTP code
	/// is held in "code" because "status" is already the parameter name.
	/// </summary>
	public static bool CommentStatusChange(string cmsSession, string nodePath, string commentId, string status)
	{
		HttpRequestInfo info = (HttpRequestInfo)m_SessionHttpClientMap.get(cmsSession);
		CloseableHttpClient client = info.getClient();
		HttpHost host = info.getTargetHost();
		bool result = false;
		try
		{
			string url = URIUtil.encodeQuery(host.toURI() + "/bin/publishlistener");
			ArrayList parameters = new ArrayList();
			parameters.add(new BasicNameValuePair("source", nodePath));
			parameters.add(new BasicNameValuePair("commentId", commentId));
			parameters.add(new BasicNameValuePair("status", status));
			parameters.add(new BasicNameValuePair(":operation", "COMMENTSTATUSCHANGE"));
			url = url + "?" + URLEncodedUtils.format(parameters, "utf-8");
			HttpPost request = new HttpPost(url);
			HttpResponse response = client.execute(host, request, info.getContext());
			int code = response.getStatusLine().getStatusCode();
			if (code >= 200 && code < 400)
			{
				CQConnectorUtil.WriteStringToLog("HTTP CommentStatusChange response is GOOD = " + code, url);
				result = true;
				HttpEntity entity = response.getEntity();
				if (entity != null)
				{
					EntityUtils.consume(entity);
				}
			}
			else
			{
				CQConnectorUtil.WriteStringToLog("HTTP CommentStatusChange response is BAD = " + code, url);
				EntityUtils.consume(response.getEntity());
			}
		}
		catch (System.Exception ex)
		{
			CQConnectorUtil.WriteStackToLog(ex);
		}
		return result;
	}

	/// <summary>
	/// Checks for the publishlistener endpoint by sending a GET with no parameters. Any 200 to 399
	/// status counts as installed; other statuses and exceptions give false.
	/// </summary>
	public static bool IsCustomPackageInstalled(string cmsSession)
	{
		HttpRequestInfo info = (HttpRequestInfo)m_SessionHttpClientMap.get(cmsSession);
		CloseableHttpClient client = info.getClient();
		HttpHost host = info.getTargetHost();
		bool installed = false;
		try
		{
			string url = URIUtil.encodeQuery(host.toURI() + "/bin/publishlistener");
			HttpGet request = new HttpGet(url);
			HttpResponse response = client.execute(host, request, info.getContext());
			int status = response.getStatusLine().getStatusCode();
			if (status >= 200 && status < 400)
			{
				CQConnectorUtil.WriteStringToLog("HTTP IsCustomPackageInstalled response is GOOD = " + status, url);
				installed = true;
				HttpEntity entity = response.getEntity();
				if (entity != null)
				{
					EntityUtils.consume(entity);
				}
			}
			else
			{
				CQConnectorUtil.WriteStringToLog("HTTP IsCustomPackageInstalled response is BAD = " + status, url);
				EntityUtils.consume(response.getEntity());
			}
		}
		catch (System.Exception ex)
		{
			CQConnectorUtil.WriteStackToLog(ex);
		}
		return installed;
	}

	/// <summary>
	/// Copies instream into fileName, replacing any existing file. It takes ownership of instream
	/// and closes it along with the output file. Unlike the request methods, it prints the message
	/// and rethrows any exception to its caller.
	/// </summary>
	public static void WriteToFile(InputStream instream, string fileName)
	{
		try
		{
			File file = new File(fileName);
			if (!file.exists())
			{
				// A new file gets its parent directories created first, so downloads can target
				// folders that do not exist yet.
				file.getParentFile().mkdirs();
				file.createNewFile();
			}
			else
			{
				// An existing file is deleted, and the FileOutputStream below creates it again. If
				// the delete fails, that stream still truncates the file.
				file.delete();
			}
			FileOutputStream output = new FileOutputStream(file);
			try
			{
				IOUtils.copyLarge(instream, output);
				output.flush();
			}
			finally
			{
				// Both streams are closed in the finally, so they are released even when the copy
				// throws.
				instream.close();
				output.close();
			}
		}
		catch (System.Exception ex)
		{
			java.lang.System.@out.println(ex.Message);
			throw;
		}
	}

	/// <summary>
	/// The main GET-as-text method behind PathExists, GetNodeVersionLabels, GetPreferenceNodePath
	/// and the InitHttpClient probe. It returns the UTF-8 body for a 200 to 399 status with an
	/// entity, and null otherwise.
	/// </summary>
	public static string GetMetaDataInfoAsString(string cmsSession, string nodeuri, bool retry)
	{
		try
		{
			HttpRequestInfo info = (HttpRequestInfo)m_SessionHttpClientMap.get(cmsSession);
			CloseableHttpClient client = info.getClient();
			HttpHost host = info.getTargetHost();
			string url = URIUtil.encodeQuery(host.toURI() + nodeuri);
			HttpGet request = new HttpGet(url.Replace("+", "%2b"));
			HttpResponse response = client.execute(host, request, info.getContext());
			int status = response.getStatusLine().getStatusCode();
			CQConnectorUtil.WriteStringToLog("Response status is[info as string]: " + status, nodeuri);
			if (status >= 200 && status < 400)
			{
				HttpEntity entity = response.getEntity();
				if (entity != null)
				{
					// EntityUtils.toString decodes the body as UTF-8 when the response declares no
					// charset and reads the stream to the end.
					string content = EntityUtils.toString(entity, "UTF-8");
					EntityUtils.consume(entity);
					CQConnectorUtil.WriteStringToLog("Response is Ok", nodeuri);
					return content;
				}
			}
			EntityUtils.consume(response.getEntity());
		}
		catch (NoSuchElementException ex)
		{
			CQConnectorUtil.WriteStackToLog(ex, nodeuri);
			if (retry)
			{
				CQConnectorUtil.WriteStringToLog("Retry getting metadata [info as string]: ", nodeuri);
				// The repeat call's result is returned directly, so a successful retry gives its
				// content to the original caller.
				return GetMetaDataInfoAsString(cmsSession, nodeuri, false);
			}
		}
		catch (System.Exception ex)
		{
			CQConnectorUtil.WriteStackToLog(ex, nodeuri);
		}
		CQConnectorUtil.WriteStringToLog("!!! GetMetaDataInfoAsString :: Response is BAD !!!", nodeuri);
		return null;
	}

	/// <summary>
	/// Posts the dependents as repeated form fields under the FM_DEPENDENTS name to path. Null or
	/// empty dependents send a single valueless field. It returns true for a 200 to 399 status and
	/// retries once on NoSuchElementException when retry is true.
	/// </summary>
	public static bool SetFMDependencyProperty(string session, string path, string[] dependents, bool retry)
	{
		try
		{
			HttpRequestInfo info = (HttpRequestInfo)m_SessionHttpClientMap.get(session);
			CloseableHttpClient client = info.getClient();
			HttpHost host = info.getTargetHost();
			string url = URIUtil.encodeQuery(host.toURI() + path);
			HttpPost request = new HttpPost(url);
			ArrayList parameters = new ArrayList();
			parameters.add(new BasicNameValuePair("_charset_", "utf-8"));
			// For example {"x","y"} sends two fields with values x and y, while null or {} sends
			// the name with no value, which the log and the other methods treat as clearing the
			// property.
			if (dependents != null && dependents.Length > 0)
			{
				for (int index = 0; index < dependents.Length; index++)
				{
					parameters.add(new BasicNameValuePair(CQConnectorInterface.FM_DEPENDENTS, dependents[index]));
				}
			}
			else
			{
				parameters.add(new BasicNameValuePair(CQConnectorInterface.FM_DEPENDENTS, null));
			}
			UrlEncodedFormEntity entity = new UrlEncodedFormEntity(parameters, "UTF-8");
			request.setEntity(entity);
			HttpResponse response = client.execute(host, request, info.getContext());
			int status = response.getStatusLine().getStatusCode();
			CQConnectorUtil.WriteStringToLog("Set FMDependency Property: Response status is: " + status, path);
			if (status >= 200 && status < 400)
			{
				EntityUtils.consume(response.getEntity());
				CQConnectorUtil.WriteStringToLog("Set FMDependency Property: Response is OK", path);
				return true;
			}
			EntityUtils.consume(response.getEntity());
		}
		catch (NoSuchElementException ex)
		{
			CQConnectorUtil.WriteStackToLog(ex, path);
			if (retry)
			{
				CQConnectorUtil.WriteStringToLog("Retry Set FMDependency Property: ", path);
				return SetFMDependencyProperty(session, path, dependents, false);
			}
		}
		catch (System.Exception ex)
		{
			CQConnectorUtil.WriteStackToLog(ex, path);
		}
		CQConnectorUtil.WriteStringToLog("!!! Set FMDependency Property: Response is BAD !!!", path);
		return false;
	}

	/// <summary>
	/// Posts two values for "./jcr:mixinTypes", mix:lockable and mix:versionable, to path, the JCR
	/// mixins that let a node take locks and versions. It returns true for a 200 to 399 status and
	/// retries once on NoSuchElementException when retry is true.
	/// </summary>
	public static bool UpdateMixinProperties(string session, string path, bool retry)
	{
		try
		{
			HttpRequestInfo info = (HttpRequestInfo)m_SessionHttpClientMap.get(session);
			CloseableHttpClient client = info.getClient();
			HttpHost host = info.getTargetHost();
			string url = URIUtil.encodeQuery(host.toURI() + path);
			HttpPost request = new HttpPost(url);
			ArrayList parameters = new ArrayList();
			parameters.add(new BasicNameValuePair("./jcr:mixinTypes", "mix:lockable"));
			parameters.add(new BasicNameValuePair("./jcr:mixinTypes", "mix:versionable"));
			// No charset is given here, so the form uses HttpClient's default encoding; the two
			// values are plain ASCII, so the default is enough.
			request.setEntity(new UrlEncodedFormEntity(parameters));
			HttpResponse response = client.execute(host, request, info.getContext());
			int status = response.getStatusLine().getStatusCode();
			CQConnectorUtil.WriteStringToLog("Update Mixin Properties: Response status is: " + status, path);
			if (status >= 200 && status < 400)
			{
				EntityUtils.consume(response.getEntity());
				CQConnectorUtil.WriteStringToLog("Update Mixin Properties: Response is OK", path);
				return true;
			}
			EntityUtils.consume(response.getEntity());
		}
		catch (NoSuchElementException ex)
		{
			CQConnectorUtil.WriteStackToLog(ex, path);
			if (retry)
			{
				CQConnectorUtil.WriteStringToLog("Retry Update Mixin Properties: ", path);
				return UpdateMixinProperties(session, path, false);
			}
		}
		catch (System.Exception ex)
		{
			CQConnectorUtil.WriteStackToLog(ex, path);
		}
		CQConnectorUtil.WriteStringToLog("!!! Update Mixin Properties: Response is BAD !!!", path);
		return false;
	}

	/// <summary>
	/// Creates the node parent/folder with a POST that sets its primary type. It returns true for a
	/// 200 to 399 status and retries once on NoSuchElementException when retry is true.
	/// </summary>
	public static bool CreateFolder(string session, string parent, string folder, bool isDAM, bool retry)
	{
		try
		{
			HttpRequestInfo info = (HttpRequestInfo)m_SessionHttpClientMap.get(session);
			CloseableHttpClient client = info.getClient();
			HttpHost host = info.getTargetHost();
			// Parent and folder are joined with a single slash, so parent should not end in "/";
			// "/content" and "docs" give "/content/docs".
			string url = URIUtil.encodeQuery(host.toURI() + parent + "/" + folder);
			HttpPost request = new HttpPost(url);
			ArrayList parameters = new ArrayList();
			parameters.add(new BasicNameValuePair("_charset_", "utf-8"));
			// The isDAM branch sets the SLING_ORDERED_FOLDER type and also creates a jcr:content
			// child of type NT_UNSTRUCTURED in the same POST; the other branch sets only
			// NT_FOLDER.
			if (isDAM)
			{
				parameters.add(new BasicNameValuePair("./jcr:primaryType", CQConnectorInterface.SLING_ORDERED_FOLDER));
				parameters.add(new BasicNameValuePair("./jcr:content/jcr:primaryType", CQConnectorInterface.NT_UNSTRUCTURED));
			}
			else
			{
				parameters.add(new BasicNameValuePair("./jcr:primaryType", CQConnectorInterface.NT_FOLDER));
			}
			request.setEntity(new UrlEncodedFormEntity(parameters));
			HttpResponse response = client.execute(host, request, info.getContext());
			int status = response.getStatusLine().getStatusCode();
			CQConnectorUtil.WriteStringToLog("Create Folder: Response status is: " + status, parent + "/" + folder);
			if (status >= 200 && status < 400)
			{
				EntityUtils.consume(response.getEntity());
				CQConnectorUtil.WriteStringToLog("Create Folder: Response is OK", parent + "/" + folder);
				return true;
			}
			EntityUtils.consume(response.getEntity());
		}
		catch (NoSuchElementException ex)
		{
			CQConnectorUtil.WriteStackToLog(ex, folder);
			if (retry)
			{
				CQConnectorUtil.WriteStringToLog("Retry Create Folder: ", folder);
				return CreateFolder(session, parent, folder, isDAM, false);
			}
		}
		catch (System.Exception ex)
		{
			CQConnectorUtil.WriteStackToLog(ex, parent + "/" + folder);
		}
		CQConnectorUtil.WriteStringToLog("!!! Create Folder: Response is BAD !!!", parent + "/" + folder);
		return false;
	}

	/// <summary>
	/// Uploads the local file fileName with an HTTP PUT to uri. A missing local file returns false
	/// before any request is sent and is not retried. On a 200 to 399 status it writes the response
	/// to standard output and returns true, and it retries once on NoSuchElementException when
	/// retry is true.
	/// </summary>
	public static bool PutNodeContent(string cmsSession, string uri, string fileName, bool retry)
	{
		try
		{
			HttpRequestInfo info = (HttpRequestInfo)m_SessionHttpClientMap.get(cmsSession);
			CloseableHttpClient client = info.getClient();
			HttpHost host = info.getTargetHost();
			// This overload passes "utf-8" to encodeQuery explicitly, then applies the same
			// plus-to-%2b replacement as the GET methods.
			string url = URIUtil.encodeQuery(host.toURI() + uri, "utf-8");
			HttpPut request = new HttpPut(url.Replace("+", "%2b"));
			File file = new File(fileName);
			if (!file.exists())
			{
				CQConnectorUtil.WriteStringToLog("!!! Put Content: File not exist !!!", file.getPath());
				return false;
			}
			// FileEntity streams the file from disk as the body, so the whole file is not loaded
			// into memory.
			FileEntity fileEntity = new FileEntity(file);
			request.setEntity(fileEntity);
			HttpResponse response = client.execute(host, request, info.getContext());
			int status = response.getStatusLine().getStatusCode();
			CQConnectorUtil.WriteStringToLog("Put Content response = " + status, uri);
			if (status >= 200 && status < 400)
			{
				HttpEntity entity = response.getEntity();
				if (entity != null)
				{
					// The response body is printed to standard output only, not to the connector
					// log; ConvertStreamToString closes the stream before the consume call.
					java.lang.System.@out.println(ConvertStreamToString(entity.getContent()));
					EntityUtils.consume(entity);
				}
				else
				{
					java.lang.System.@out.println(response);
					request.expectContinue();
				}
				CQConnectorUtil.WriteStringToLog("Put Content Success", uri);
				return true;
			}
			EntityUtils.consume(response.getEntity());
		}
		catch (NoSuchElementException ex)
		{
			CQConnectorUtil.WriteStackToLog(ex, uri);
			if (retry)
			{
				CQConnectorUtil.WriteStringToLog("Retry Put Content: ", uri);
				return PutNodeContent(cmsSession, uri, fileName, false);
			}
		}
		catch (System.Exception ex)
		{
			CQConnectorUtil.WriteStackToLog(ex, uri);
		}
		CQConnectorUtil.WriteStringToLog("!!! Put Content Failed: Response is BAD !!!", uri);
		return false;
	}

	/// <summary>
	/// Reads the whole stream as lines in the platform default charset and returns them joined with
	/// "\n", closing the stream. It prints the message and returns null on any exception.
	/// </summary>
	private static string ConvertStreamToString(InputStream stream)
	{
		try
		{
			BufferedReader reader = new BufferedReader(new InputStreamReader(stream));
			System.Text.StringBuilder builder = new System.Text.StringBuilder();
			string line;
			while ((line = reader.readLine()) != null)
			{
				// Every line gets a trailing "\n", so "a\r\nb" becomes "a\nb\n" and CRLF endings
				// turn into LF.
				builder.Append(line + "\n");
			}
			stream.close();
			return builder.ToString();
		}
		catch (System.Exception ex)
		{
			java.lang.System.@out.println(ex.Message);
		}
		return null;
	}

	/// <summary>
	/// Builds the WebDAV root for the session's workspace; for workspace "ws" it returns
	/// "/crx/server/ws/jcr:root". LockNode, UnlockNode and SetNodeVersionLabel put it in front of
	/// their node paths.
	/// </summary>
	private static string getServerRootPath(string session)
	{
		return "/crx/server/" + ((HttpRequestInfo)m_SessionHttpClientMap.get(session)).getWorkspace() + "/jcr:root";
	}

	/// <summary>
	/// Posts versionLabels unchanged as a UTF-8 text body to uri. It returns true for a 200 to 399
	/// status; the log text reuses the PUT wording. It has no retry.
	/// </summary>
	public static bool SetNodeVersionLabels(string cmsSession, string uri, string versionLabels)
	{
		try
		{
			HttpRequestInfo info = (HttpRequestInfo)m_SessionHttpClientMap.get(cmsSession);
			CloseableHttpClient client = info.getClient();
			HttpHost host = info.getTargetHost();
			string url = URIUtil.encodeQuery(host.toURI() + uri, "utf-8");
			HttpPost request = new HttpPost(url.Replace("+", "%2b"));
			// StringEntity with a charset name sends text/plain with that charset, not a form
			// encoding, so the server receives the string exactly as given.
			StringEntity body = new StringEntity(versionLabels, "UTF-8");
			request.setEntity(body);
			HttpResponse response = client.execute(host, request, info.getContext());
			int status = response.getStatusLine().getStatusCode();
			CQConnectorUtil.WriteStringToLog("Put Content response = " + status, uri);
			if (status >= 200 && status < 400)
			{
				HttpEntity entity = response.getEntity();
				if (entity != null)
				{
					EntityUtils.consume(entity);
				}
				CQConnectorUtil.WriteStringToLog("Put Content Success", uri);
				return true;
			}
			EntityUtils.consume(response.getEntity());
		}
		catch (System.Exception ex)
		{
			CQConnectorUtil.WriteStackToLog(ex, uri);
		}
		CQConnectorUtil.WriteStringToLog("!!! Put Content Failed: Response is BAD !!!", uri);
		return false;
	}

	/// <summary>
	/// The overload with four strings posts one form field whose name is versionLabel and whose
	/// value is baseVersion. For example versionLabel "v2" and baseVersion "1.3" give the body
	/// v2=1.3. It returns true for a 200 to 399 status and logs under the FMDependency wording.
	/// </summary>
	public static bool SetNodeVersionLabels(string session, string path, string baseVersion, string versionLabel)
	{
		try
		{
			HttpRequestInfo info = (HttpRequestInfo)m_SessionHttpClientMap.get(session);
			CloseableHttpClient client = info.getClient();
			HttpHost host = info.getTargetHost();
			string url = URIUtil.encodeQuery(host.toURI() + path);
			HttpPost request = new HttpPost(url);
			ArrayList parameters = new ArrayList();
			parameters.add(new BasicNameValuePair(versionLabel, baseVersion));
			UrlEncodedFormEntity entity = new UrlEncodedFormEntity(parameters, "utf-8");
			request.setEntity(entity);
			HttpResponse response = client.execute(host, request, info.getContext());
			int status = response.getStatusLine().getStatusCode();
			CQConnectorUtil.WriteStringToLog("Set FMDependency Property: Response status is: " + status, path);
			if (status >= 200 && status < 400)
			{
				EntityUtils.consume(response.getEntity());
				CQConnectorUtil.WriteStringToLog("Set FMDependency Property: Response is OK", path);
				return true;
			}
			EntityUtils.consume(response.getEntity());
		}
		catch (System.Exception ex)
		{
			CQConnectorUtil.WriteStackToLog(ex, path);
		}
		CQConnectorUtil.WriteStringToLog("!!! Set FMDependency Property: Response is BAD !!!", path);
		return false;
	}

	public static bool SetFMDependencyProperty(string session, string path, string[] dependents)
	{
		return SetFMDependencyProperty(session, path, dependents, true);
	}

	/// <summary>
	/// Uploads the file jsonFileName unchanged with a PUT to nodeName and returns true for a 200 to
	/// 399 status. The file is not checked for existence first, and failures are printed to
	/// standard output instead of the connector log.
	/// </summary>
	public static bool PutMetadataInfo(string cmsSession, string nodeName, string jsonFileName)
	{
		try
		{
			HttpRequestInfo info = (HttpRequestInfo)m_SessionHttpClientMap.get(cmsSession);
			CloseableHttpClient client = info.getClient();
			HttpHost host = info.getTargetHost();
			string url = URIUtil.encodeQuery(host.toURI() + nodeName);
			HttpPut request = new HttpPut(url.Replace("+", "%2b"));
			File file = new File(jsonFileName);
			FileEntity fileEntity = new FileEntity(file);
			request.setEntity(fileEntity);
			HttpResponse response = client.execute(host, request, info.getContext());
			int status = response.getStatusLine().getStatusCode();
			if (status >= 200 && status < 400)
			{
				HttpEntity entity = response.getEntity();
				if (entity != null)
				{
					EntityUtils.consume(entity);
				}
				else
				{
					request.expectContinue();
				}
				return true;
			}
			EntityUtils.consume(response.getEntity());
		}
		catch (System.Exception ex)
		{
			java.lang.System.@out.println(ex.Message);
		}
		return false;
	}

	/// <summary>
	/// Holds what one session needs for every request: the pooled client, the target host, the
	/// credentials and the workspace name. The fields are set once in the constructor and never
	/// reassigned.
	/// </summary>
	public class HttpRequestInfo
	{
		private readonly CloseableHttpClient client;

		private readonly HttpHost targetHost;

		private readonly UsernamePasswordCredentials credentials;

		private readonly string workspace;

		public HttpRequestInfo(CloseableHttpClient client, HttpHost targetHost, UsernamePasswordCredentials credentials, string workspace)
		{
			this.client = client;
			this.targetHost = targetHost;
			this.credentials = credentials;
			this.workspace = workspace;
		}

		public virtual CloseableHttpClient getClient()
		{
			return client;
		}

		/// <summary>
		/// Builds a new context on every call, so concurrent requests on the same session never
		/// share context state. Preloading a BasicScheme for the host in the auth cache makes
		/// HttpClient send Basic credentials on the first request instead of waiting for a 401
		/// challenge.
		/// </summary>
		public virtual HttpClientContext getContext()
		{
			BasicCredentialsProvider basicCredentialsProvider = new BasicCredentialsProvider();
			// The credentials apply only to this host name and port; a redirect to another host
			// would not receive them.
			basicCredentialsProvider.setCredentials(new AuthScope(targetHost.getHostName(), targetHost.getPort()), credentials);
			BasicAuthCache basicAuthCache = new BasicAuthCache();
			BasicScheme basicScheme = new BasicScheme();
			basicAuthCache.put(targetHost, basicScheme);
			HttpClientContext context = HttpClientContext.create();
			context.setCredentialsProvider(basicCredentialsProvider);
			context.setAuthCache(basicAuthCache);
			return context;
		}

		public virtual HttpHost getTargetHost()
		{
			return targetHost;
		}

		public virtual string getWorkspace()
		{
			return workspace;
		}

		/// <summary>
		/// Returns the credentials stored at InitHttpClient time; GetUserID reads the user name
		/// from them.
		/// </summary>
		public virtual UsernamePasswordCredentials GetUserCredentials()
		{
			return credentials;
		}
	}

	/// <summary>
	/// Defines the WebDAV LABEL method by overriding getMethod. It extends the entity-enclosing
	/// base so SetNodeVersionLabel can attach its XML body.
	/// </summary>
	internal sealed class LabelMethod : HttpEntityEnclosingRequestBase
	{
		public LabelMethod(java.net.URI uri)
		{
			setURI(uri);
			addHeader("Accept-Encoding", "gzip,deflate,sdch");
			addHeader("Accept-Language", "en");
			addHeader("Content-Type", "application/xml");
			addHeader("Accept", "*/*");
			addHeader("Connection", "keep-alive");
			// Depth 0 limits the request to the node itself rather than its children.
			addHeader("Depth", "0");
			addHeader("Timeout", "Infinite");
		}

		public override string getMethod()
		{
			return "LABEL";
		}
	}

	/// <summary>
	/// Defines the WebDAV LOCK method used by LockNode, with the same fixed headers as LabelMethod.
	/// Depth 0 locks only the named node, and "Timeout: Infinite" asks for a lock with no expiry.
	/// </summary>
	internal sealed class LockMethod : HttpEntityEnclosingRequestBase
	{
		public LockMethod(java.net.URI uri)
		{
			setURI(uri);
			addHeader("Accept-Encoding", "gzip,deflate,sdch");
			addHeader("Accept-Language", "en");
			addHeader("Content-Type", "application/xml");
			addHeader("Accept", "*/*");
			addHeader("Connection", "keep-alive");
			addHeader("Depth", "0");
			addHeader("Timeout", "Infinite");
		}

		public override string getMethod()
		{
			return "LOCK";
		}
	}

	/// <summary>
	/// Defines the WebDAV UNLOCK method with no default headers; UnlockNode adds the Lock-Token
	/// header to each request.
	/// </summary>
	public class UnlockMethod : HttpEntityEnclosingRequestBase
	{
		public UnlockMethod(java.net.URI uri)
		{
			setURI(uri);
		}

		public override string getMethod()
		{
			return "UNLOCK";
		}
	}

	/// <summary>
	/// A one-method contract for anything that can supply an InputStream on demand.
	/// </summary>
	public interface InputStreamProvider
	{
		InputStream getInputStream();
	}
}
