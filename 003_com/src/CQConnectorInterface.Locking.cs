/*
 * Lists, cancels and checks in locked file nodes on the server, working through shared static
 * state: m_propertyMap collects properties to write, m_nodePathMap records paths already handled
 * in a cancel pass, m_newNodePathSet collects checked-in paths, and CQNodeToken's list records
 * released lock tokens. getCheckoutFiles walks a node tree depth first and appends one XML "node"
 * element per checked-out file. Lock tokens come from lists of "path::token::time" strings, parsed
 * by getTokenInfoFromList and getCreationTimeInfo. allNodeCancelCheckout cancels a node through
 * executeCancelCheckout, then repeats for its FM dependents. updateContentOfNode records
 * dependents, unlocks with the supplied token and then checks the node in.
 */
using System;

public partial class CQConnectorInterface
{
    /// <summary>
    /// Depth-first walk from aNode that appends an element to anElement for every checked-out file
    /// node below it; children are visited whether or not the current node was emitted.
    /// </summary>
    private void getCheckoutFiles(string pathName, CQNode aNode, org.w3c.dom.Document theDocument, org.w3c.dom.Element anElement)
    {
        // Each recursive call has its own catch, so a failure in one child's subtree is logged and
        // its siblings are still visited.
        try {

            if (aNode == null) {
                return;
            }


            string currentPath = aNode.getPath();

            CQConnectorUtil.WriteStringToLog("  {getCheckoutFiles} Get Name", currentPath);

            // Takes the last path segment, e.g. "/content/dam/a.fm" gives "a.fm".
            string name = currentPath.Substring(currentPath.LastIndexOf('/') + 1);

            CQConnectorUtil.WriteStringToLog("  {getCheckoutFiles} Get Name", currentPath, true);

            // The JCR_CONTENT child is skipped with its whole subtree, so content nodes are never
            // listed or walked.
            if (name.Equals(JCR_CONTENT)) {
                return;
            }


            if (aNode.isCheckedOut() && IsValidFileNodeType(aNode.getNodeType())) {

                org.w3c.dom.Element nodeElement = theDocument.createElement("node");
                nodeElement.setAttribute("name", name);
                nodeElement.setAttribute("serverpath", currentPath);


                if (aNode.isVersionable()) {
                    CQConnectorUtil.WriteStringToLog("  {getCheckoutFiles} Get Base Version", currentPath);
                    // Versionable nodes are reported as "latest" rather than by a real version
                    // label; others get an empty version.
                    nodeElement.setAttribute("version", "latest");
                    CQConnectorUtil.WriteStringToLog("  {getCheckoutFiles} Get Base Version", currentPath, true);
                }
                else {
                    nodeElement.setAttribute("version", "");
                }

                CQConnectorUtil.WriteStringToLog("  {getCheckoutFiles} Get Node Property jcr:created", currentPath);
                nodeElement.setAttribute("createdon", aNode.getCreated());
                CQConnectorUtil.WriteStringToLog("  {getCheckoutFiles} Get Node Property jcr:created", currentPath, true);


                if (aNode.isCheckedOut()) {
                    nodeElement.setAttribute("ischeckedout", "True");
                }
                else {
                    nodeElement.setAttribute("ischeckedout", "False");
                }

                // With no dot, LastIndexOf gives -1 and the whole name becomes the type, e.g.
                // "readme" yields "readme"; "a.fm" yields "fm".
                int index = name.LastIndexOf('.');
                string ext = name.Substring(index + 1);
                nodeElement.setAttribute("filetype", ext);


                if (aNode.isCheckedOutByCurrentUser()) {
                    nodeElement.setAttribute("isCheckedOutByCurrentUser", "True");
                }
                else {
                    nodeElement.setAttribute("isCheckedOutByCurrentUser", "False");
                }

                // Always reported as the latest version; no version lookup is made.
                nodeElement.setAttribute("isLatestVersion", "True");

                anElement.appendChild(nodeElement);
            }

            CQConnectorUtil.WriteStringToLog("  {getCheckoutFiles} Get Child Nodes", currentPath);

            java.util.List childNames = aNode.getChildren();

            CQConnectorUtil.WriteStringToLog("  {getCheckoutFiles} Get Child Nodes", currentPath, true);

            for (java.util.Iterator it = childNames.iterator(); it.hasNext();) {
                string childName = (string) it.next();

                // Child nodes reuse the parent's user ID and are addressed by appending the child
                // name to the parent's path.
                CQNode childNode = new CQNode(pathName, null, aNode.getPath() + "/" + childName, aNode.getUserID());

                getCheckoutFiles(pathName, childNode, theDocument, anElement);
            }
        }
        catch (Exception e)
          {
            CQConnectorUtil.WriteStackToLog(e, aNode.getPath());
          }
    }

    private static bool checkPermission(string pathName, string netUserId, string nodePathName)
    {
        // Grants every request; none of the arguments are consulted.
        return true;
    }

	/// <summary>
	/// Queues the versionable and lockable mixins under "&lt;path&gt;/jcr:mixinTypes" in
	/// m_propertyMap instead of calling the server, unlike enableLocking.
	/// </summary>
	private static void enableLocking2(string pathName, string nodeServerPath)
    {
    	java.util.ArrayList properties = new java.util.ArrayList();

    	properties.add(MIX_VERSIONABLE);
	    properties.add(MIX_LOCKABLE);
	    // put replaces any mixin list already queued for this path.
	    m_propertyMap.put(nodeServerPath + "/jcr:mixinTypes", properties);
    }


    /// <summary>
    /// Records the FM dependents of a node in m_propertyMap under
    /// "&lt;path&gt;/JCR_CONTENT/FM_DEPENDENTS"; nothing is sent to the server here, and a missing
    /// node is left untouched.
    /// </summary>
    private static void setFMDependentProperty(string pathName, CQNode aNode, string nodeServerPath, string[] dependent_props, bool isDamAsset)
    {
    	try
    	{
			if (aNode == null || !aNode.exists()) {
				return;
			}

      		string strMapKey = nodeServerPath + "/" + JCR_CONTENT + "/" + FM_DEPENDENTS;

        	if (dependent_props != null && dependent_props.Length > 0) {

        		for (int i=0; i<dependent_props.Length; i++) {
					// The list is created on first use and then appended to, so calling twice with
					// ["a.fm","b.fm"] leaves four entries.
					if (!m_propertyMap.containsKey(strMapKey)) {
			        	m_propertyMap.put(strMapKey, new java.util.ArrayList());
					}

		      		java.util.ArrayList value = (java.util.ArrayList) m_propertyMap.get(strMapKey);

		      		value.add(dependent_props[i]);
        		}
        	}
        	else {
        		// Null or empty dependents replace any queued list with an empty one, clearing
        		// earlier entries.
        		m_propertyMap.put(strMapKey, new java.util.ArrayList());
        	}
		}
    	catch (Exception e)
    	{
          CQConnectorUtil.WriteStackToLog(getStackTrace(e));
        }
    }

	/// <summary>
	/// Builds one line per cached path and logs the set; it is called while m_nodePathMap is
	/// locked.
	/// </summary>
	private static void dumpNodeMap()
	{
		string theMapString = "\n";

		java.util.Iterator iter = m_nodePathMap.iterator();
		while (iter.hasNext())
		{
			string aVal = (string) iter.next();

			theMapString = theMapString + aVal + "\n";
		}

		CQConnectorUtil.WriteStringToLog("Cache is: " + theMapString);
	}

  private static void nodeInternalError(string pathName)
  {
    m_executor.InternalError(pathName);
  }


  // Server: Handle exception. Record error message, the error node path
  public static void SetErrorMessage(string errMsg, string nodeLocalPath)
  {
    m_executor.AddTaskMessage(errMsg, nodeLocalPath);
  }

  /// <summary>
  /// Entries look like "path::token::time". For "/c/a.fm::tok::1700" and nodePath "/c/a.fm", the
  /// remainder "tok::1700" is cut at its last "::" and "tok" is returned; with no second separator
  /// the whole remainder is returned. Returns null when the list is null or no entry matches.
  /// </summary>
  private static string getTokenInfoFromList(string theServerName, string nodePath, java.util.List list)
  {
    if (list == null) {
      return null;
    }

    for (int i = 0; i < list.size(); i++) {
      string strTmp = (string) list.get(i);
      int nIndex = strTmp.IndexOf("::", StringComparison.Ordinal);

      // The path is everything before the first "::" and must equal nodePath exactly.
      string pathTmp = strTmp.Substring(0, nIndex);

      if (pathTmp.Equals(nodePath)) {
        strTmp = strTmp.Substring(nIndex + 2);
        nIndex = strTmp.LastIndexOf("::", StringComparison.Ordinal);
        if (nIndex != -1) {
          return strTmp.Substring(0, nIndex);
        }
        return strTmp;
      }
    }

    return null;
  }

	/// <summary>
	/// Same entry format as getTokenInfoFromList but returns the trailing time: "tok::1700" parses
	/// to 1700 in base 10; a matching entry without a second separator, an unmatched path or a null
	/// list all give 0.
	/// </summary>
	private long getCreationTimeInfo(string theServerName, string nodePath, java.util.List list)
	{
		if (list == null) {
			return 0;
		}

		for (int i=0; i<list.size(); i++) {
			string strTmp = (string) list.get(i);
			int nIndex = strTmp.IndexOf("::", StringComparison.Ordinal);

      		string pathTmp = strTmp.Substring(0, nIndex);

      		if (pathTmp.Equals(nodePath)) {
        		strTmp = strTmp.Substring(nIndex + 2);
        		nIndex = strTmp.LastIndexOf("::", StringComparison.Ordinal);
        		if (nIndex != -1) {
					return java.lang.Long.parseLong(strTmp.Substring(nIndex + 2), 10);
        		}
        		return 0;
      		}
    	}

    	return 0;
  }

  /// <summary>
  /// Returns false without contacting the server when no token is given; otherwise reports whether
  /// MyHttpClient released the lock.
  /// </summary>
  private static bool unlockNode(string theServerName, string nodeServerPath, string tokenInfo)
  {
    if (tokenInfo == null || tokenInfo.Length == 0) {
    	return false;
    }

    CQConnectorUtil.WriteStringToLog("Unlocking using supplied token", nodeServerPath);

    bool unlocked = MyHttpClient.UnlockNode(theServerName, nodeServerPath, tokenInfo);

	if (unlocked) {
		CQConnectorUtil.WriteStringToLog("Unlocking Success", nodeServerPath);
	}
	else {
		CQConnectorUtil.WriteStringToLog("Unlocking Failure", nodeServerPath);
	}

    return unlocked;
  }


  /// <summary>
  /// Cancels one node's checkout: with a token it unlocks the node, deletes the local copy and
  /// downloads the server content again; without a token it does that refresh only when the lock
  /// menu is disabled.
  /// </summary>
  private void executeCancelCheckout(string theServerName, CQNode aNode, string nodeServerPath, bool restoreLockedFile, string theNetUser, java.util.List tokenInfoList)
  {
    try
    {
    bool restoreFile = false;

    bool unlocked = false;

    string strFileName = m_currentDir + nodeServerPath;

    // Restore file and unlock content node
    string nodeTokenInfo = getTokenInfoFromList(theServerName, nodeServerPath, tokenInfoList);

    CQConnectorUtil.WriteStringToLog("  {executeCancelCheckout} Get token = " + (nodeTokenInfo == null ? "null" : "(supplied)"), nodeServerPath);

    // No token means nothing can be unlocked; the local copy is refreshed only when locking is
    // turned off in the menu, and the method returns either way.
    if (nodeTokenInfo == null) {
      CQConnectorUtil.WriteStringToLog("  {executeCancelCheckout} !!! No Lock Token Supplied !!! ", nodeServerPath);
      if (CQConnectorUtil.IsLockUnLockMenuDisabled()) {
        CQConnectorUtil.WriteStringToLog("  {executeCancelCheckout} Delete local file", nodeServerPath);
        CQConnectorUtil.deleteLocalFile(m_currentDir + nodeServerPath);
        CQConnectorUtil.WriteStringToLog("  {executeCancelCheckout} Update local file", nodeServerPath);
        aNode.setCheckedOutByCurrentUser(false);
        downloadContent2(theServerName, aNode, nodeServerPath, true, false);
      }
      return;
    }
    // When restoring is requested and the local file changed after the token's recorded time,
    // restoreFile is set and the unlock and re-download below are both skipped; a missing file
    // counts as time 0.
    if (restoreLockedFile) {
    	java.io.File nodeAssetFile = new java.io.File(strFileName);
    	long nodeTokenInfoTimeStamp = getCreationTimeInfo(theServerName, nodeServerPath, tokenInfoList);
    	long nodeAssetFileTimeStamp = (nodeAssetFile.exists()) ? nodeAssetFile.lastModified() : 0;

	    // Both timestamps are compared as plain numbers, e.g. token time 1000 and file time 2000
	    // set restoreFile.
	    if (nodeTokenInfoTimeStamp < nodeAssetFileTimeStamp) {
    		restoreFile = true;
	    }
    }

    if (restoreFile == false)
    {
      	CQConnectorUtil.WriteStringToLog("  {executeCancelCheckout} Is checked out by current user?", nodeServerPath);

      	// Unlock only if the node is checked out by this user
      	if (aNode.isCheckedOutByCurrentUser()) {
        	CQConnectorUtil.WriteStringToLog("  {executeCancelCheckout} Trying to unlock", nodeServerPath);
	        // Only a lock held by this user is released; a node checked out by someone else stays
	        // locked and its local file stays in place.
	        unlocked = unlockNode(theServerName, aNode.getPath(), nodeTokenInfo);
	        if (unlocked) {
	          // The released token is recorded with a time of 0.
	          CQNodeToken.GetNodeTokenList().add(new CQNodeToken(nodeServerPath, nodeTokenInfo, theNetUser, 0L));

	        }
      	}

      // The local file is replaced only after a successful unlock, so a failed unlock keeps the
      // user's copy.
      if (unlocked) {
        CQConnectorUtil.WriteStringToLog("  {executeCancelCheckout} Delete local file", nodeServerPath);
        CQConnectorUtil.deleteLocalFile(m_currentDir + nodeServerPath);
        CQConnectorUtil.WriteStringToLog("  {executeCancelCheckout} Update local file", nodeServerPath);
        aNode.setCheckedOutByCurrentUser(false);
        downloadContent2(theServerName, aNode, nodeServerPath, true, false);
      }
    }
    }
    catch (Exception e)
    {
      CQConnectorUtil.WriteStackToLog(e, nodeServerPath);
    }
  }


	/// <summary>
	/// Cancels the checkout of a node and, when setFMDependentProp is set, of every FM dependent it
	/// references, recursively. Returns true on a cache hit or after processing, false only if an
	/// exception reaches here.
	/// </summary>
	private bool allNodeCancelCheckout(string pathName, CQNode aNode, string nodeServerPath, string theNetUser, bool setFMDependentProp, bool invokeRestore, java.util.List tokenInfoList)
	{
		try
		{
			// Try lock the concurrent hash set
	      	lock (m_nodePathMap) {
				// The check and the add happen under one lock, so two callers cannot both process
				// the same path, and cycles among dependents end at the second visit.
				bool nodeChecked = m_nodePathMap.contains(nodeServerPath);

			        if (nodeChecked) {
			          CQConnectorUtil.WriteStringToLog("  {allNodeCancelCheckout} Cache Hit Successful", nodeServerPath);
			          return true;
			        }

          // Add to concurrentHashSet to cache node path info
          m_nodePathMap.add(nodeServerPath);
          dumpNodeMap();
          CQConnectorUtil.WriteStringToLog("  {allNodeCancelCheckout} Cache not hit. Adding...", nodeServerPath);
		    }

      // executeCancelCheckout catches its own errors, so this method still returns true when that
      // cancel fails.
      executeCancelCheckout(pathName, aNode, nodeServerPath, invokeRestore, theNetUser, tokenInfoList);
      if (setFMDependentProp) {
        	java.util.List prop_list = aNode.getFmDependents();
      		if (prop_list == null || prop_list.size() == 0) {
				return true;
      		}

        	for (java.util.Iterator it = prop_list.iterator(); it.hasNext(); ) {
          		string strDependent = (string)it.next();
      			// Dependents resolve against the node's folder with trailing slash, e.g.
      			// "/content/dam/a.fm" gives "/content/dam/".
      			string strFMNodePath = relativizeNodePath(nodeServerPath.Substring(0, nodeServerPath.LastIndexOf('/') + 1), strDependent);
      			if (strFMNodePath == null) {
      				continue;
      			}

      			CQNode fmNode = new CQNode(pathName, null, strFMNodePath, theNetUser);

				if (!fmNode.exists()) {
					continue;
				}

        		// The recursive result is ignored; a failing dependent does not stop the loop or
        		// change the return value.
        		allNodeCancelCheckout(pathName, fmNode, strFMNodePath, theNetUser, setFMDependentProp, invokeRestore, tokenInfoList);
          	}
		}
      return true;

	  }
	    catch (Exception e)
	    {
				CQConnectorUtil.WriteStackToLog(e, nodeServerPath);
				SetErrorMessage(e.Message);
				return false;
	    }
  }

    /// <summary>
    /// Sets the mixins on the server directly and returns false when the update reports failure or
    /// throws.
    /// </summary>
    private static bool enableLocking(string theServerName, string nodeServerPath)
    {
		try
		{
			if (MyHttpClient.UpdateMixinProperties(theServerName, nodeServerPath))
			{
				return true;
			}
		}
	    catch(Exception e)
	    {
			CQConnectorUtil.WriteStackToLog(e, nodeServerPath);
	    }
	    return false;
    }


    /// <summary>
    /// When the lock is to be taken after adding, no lock is taken now and null is returned;
    /// otherwise this delegates to the three-argument lockNode.
    /// </summary>
    private static string lockNode(string theServerName, string nodeServerPath, string netUserId, bool acquireLockAfterAdd) {
    	if (acquireLockAfterAdd) {
    		return null;
    	}

    	return lockNode(theServerName, nodeServerPath, netUserId);
    }

    private void appendLockToken(string nodeServerPath, string tokenInfo, string netUserId, string localFilePath) {
	CQNodeToken.GetNodeTokenList().add(new CQNodeToken(nodeServerPath, tokenInfo, netUserId, localFilePath));
    }

    private static void setListOfMissingFile(string serverPath) {
    	m_executor.AddToMissingFileList(serverPath);
    }

    /// <summary>
    /// Resolves relPathStr against serverName as a file URL, e.g. "/content/dam/" with "sub/b.fm"
    /// gives "/content/dam/sub/b.fm". Any result still containing ".." or any URL error yields
    /// null, which callers treat as skip.
    /// </summary>
    private static string relativizeNodePath(string serverName, string relPathStr) {
		try {
			java.net.URL serverRoot = new java.net.URL("file://" + serverName);

			java.net.URL relativized = new java.net.URL(serverRoot, relPathStr);

			string retrStr = relativized.getPath();

			if (retrStr.Contains(".."))
			{
				CQConnectorUtil.WriteStringToLog("Could not relativize: " + relPathStr, serverName);

				retrStr = null;
			}

			return retrStr;
		}
	    catch(Exception e)
	    {
			CQConnectorUtil.WriteStackToLog(e, "Could not relativize: " + relPathStr + " for: " + serverName);

			return null;
	    }
    }


    /// <summary>
    /// Checks in one node: it needs a token unless the lock menu is disabled, records FM
    /// dependents, unlocks, then calls checkinSingleNode. Returns true only when check-in succeeds,
    /// and adds the path to m_newNodePathSet.
    /// </summary>
    private static bool updateContentOfNode(string pathName, CQNode aNode, string pathToCheckinRelative, string nodeServerPath, string default_editor, string[] dependent_props, java.util.List tokenInfoList)
    {
	  try {
		string netUserId = aNode.getUserID();

		CQConnectorUtil.WriteStringToLog("  {updateContentOfNode} Get Token Info", nodeServerPath);

		string tokenInfo = getTokenInfoFromList(pathName, nodeServerPath, tokenInfoList);

		CQConnectorUtil.WriteStringToLog("  {updateContentOfNode} Get Token Info", nodeServerPath, true);


		// With locking enabled a missing token stops here, before any property or lock changes.
		if ((tokenInfo == null) && (!CQConnectorUtil.IsLockUnLockMenuDisabled()))  // If getTokenInfoFromList() fails, tokenInfo will be null
		{
			CQConnectorUtil.WriteStringToLog("!!! Could not acquire token !!!", nodeServerPath);
			return false;
		}

  		   // Update FM Dependent
			CQConnectorUtil.WriteStringToLog("  {updateContentOfNode} Set FM_DEPENDENTS Property", nodeServerPath);

    		// Dependents are queued before the unlock, so a later failure returns false with them
    		// already in m_propertyMap.
    		setFMDependentProperty(pathName, aNode, nodeServerPath, dependent_props, aNode.isDamAsset());

    	CQConnectorUtil.WriteStringToLog("  {updateContentOfNode} Set FM_DEPENDENTS Property", nodeServerPath, true);

        // With the lock menu disabled a failed unlock, including a null token, still proceeds to
        // check-in.
        if (unlockNode(pathName, nodeServerPath, tokenInfo)) {
          CQNodeToken.GetNodeTokenList().add(new CQNodeToken(nodeServerPath, tokenInfo, netUserId, pathToCheckinRelative));
        }
        else if (!CQConnectorUtil.IsLockUnLockMenuDisabled()) {
			return false;
        }

        if (checkinSingleNode(pathName, aNode, nodeServerPath, pathToCheckinRelative))
        {
        	m_newNodePathSet.add(nodeServerPath);
        }
        else
		{
			return false;
		}

		return true;
	  }
	  catch(Exception e)
	  {
		CQConnectorUtil.WriteStackToLog(getStackTrace(e));
  		SetErrorMessage(e.Message);
  		return false;
	  }
    }
}
