/*
 * Runs the host-facing commands on single repository nodes: creating a folder, uploading from a
 * job XML, downloading, opening read-only, checking out, cancelling a checkout and mapping a node
 * to its local path. Each command builds a CQNode for the path and returns null or false at once
 * when the node does not exist. Commands that move files first reset the shared operation state,
 * then call initExecutor, run the work, which may queue tasks on the shared executor, and call
 * exitExecutor to wait for every task before they read results. Failures are logged and stored as
 * the error message rather than thrown, so the host reads them afterwards through the status
 * methods.
 */
using System;
using IKVM.Runtime;
using java.io;
using java.lang;
using java.net;
using java.util;

public partial class CQConnectorInterface : java.lang.Object
{
    public virtual System.String CRXAddFolder(System.String cmsSession, System.String nodePath, System.String folderName, bool alreadyExistAsError)
    {
        // The name check below runs on the raw name, before the escaping and decoding further
        // down.
        ClearOperationState();
        try
        {
            if (!checkIfNodeNameIsValid(folderName, false))
            {
                // An invalid name is recorded as an internal error on the executor, not as an
                // error message, and yields null.
                nodeInternalError();
                return null;
            }

            var userID = MyHttpClient.GetUserID(cmsSession);
            var cqnode = new CQNode(cmsSession, null, nodePath, userID);
            if (!cqnode.exists())
            {
                // A missing parent yields null without any error message.
                return null;
            }

            // Escaping every "%" and "+" first makes the decode that follows give back the same
            // text: "a+b%c" becomes "a%2bb%25c" and decodes to "a+b%c" again, where a bare "+"
            // would have become a space.
            folderName = folderName.Replace("%", "%25").Replace("+", "%2b");
            folderName = URLDecoder.decode(folderName, "UTF-8");
            var folderNode = new CQNode(cmsSession, null, new StringBuilder().append(nodePath)
                .append("/")
                .append(folderName)
                .toString(), userID);
            if (folderNode.exists())
            {
                // With alreadyExistAsError false the command is idempotent: an existing folder
                // counts as success and its server path is returned.
                if (!alreadyExistAsError)
                {
                    return folderNode.getPath();
                }

                SetErrorMessage("Folder already exists");
                return null;
            }

            return addFolderName(cmsSession, cqnode, folderName, alreadyExistAsError);
        }
        catch (System.Exception exception)
        {
            // A null mapping means the exception is not a java.lang.Exception, so it is rethrown
            // unchanged; anything else becomes the error message and the result is null.
            var ex = ByteCodeHelper.MapException<java.lang.Exception>(exception, ByteCodeHelper.MapFlags.None);
            if (ex == null)
            {
                throw;
            }
            CQConnectorUtil.WriteStackToLog(ex, nodePath);
            SetErrorMessage(ex.getMessage());
            return null;
        }
    }

    public virtual System.String CRXUploadFile(System.String cmsSession, System.String nodePath, System.String xmlFileName)
    {
        // False keeps the executor's per-file error counts, so they remain readable after the
        // upload.
        ClearOperationState(false);
        try
        {
            var cqnode = new CQNode(cmsSession, null, nodePath, MyHttpClient.GetUserID(cmsSession));
            if (!cqnode.exists())
            {
                return null;
            }

            var fileNodes = CQXmlParser.parseXML(xmlFileName);
            CQConnectorUtil.WriteStringToLog("{Upload}", nodePath);
            initExecutor();
            // Each file node becomes an upload task on the pool, and the tasks queue properties
            // into m_propertyMap as they go.
            uploadAllNodes(cmsSession, cqnode, fileNodes, null);
            exitExecutor();
            CQConnectorUtil.WriteStringToLog("{Upload}", nodePath, true);
            CQConnectorUtil.WriteStringToLog("{Upload}: Update Properties");
            // This has to run after exitExecutor, when every task has finished adding to
            // m_propertyMap; sent earlier, some properties would be missing.
            updateProperties(cmsSession, nodePath, m_propertyMap);
            // m_uploadMainNodePath was reset by ClearOperationState and is only set while the
            // upload runs, so null means no main node was recorded.
            if (m_uploadMainNodePath != null)
            {
                return m_uploadMainNodePath;
            }

            return null;
        }
        catch (System.Exception exception)
        {
            var ex = ByteCodeHelper.MapException<java.lang.Exception>(exception, ByteCodeHelper.MapFlags.None);
            if (ex == null)
            {
                throw;
            }
            CQConnectorUtil.WriteStackToLog(ex, nodePath);
            SetErrorMessage(ex.getMessage());
            return null;
        }
    }

    public virtual System.String CRXUploadFolder(System.String cmsSession, System.String xmlFileName)
    {
        ClearOperationState(false);
        // Holds the first target path of the XML, which later serves as the node the queued
        // properties are posted to and as the log key on failure.
        var firstTarget = "";
        try
        {
            // Each entry maps a target repository path to the list of CQFileNode entries to upload
            // there, and one executor serves all entries.
            var list = CQXmlParser.parseFolderXML(xmlFileName);
            initExecutor();
            var iterator = list.iterator();
            while (iterator.hasNext())
            {
                var entry = (Map.Entry) iterator.next();
                var targetPath = (System.String) entry.getKey();
                // Only the first entry's key is kept, so properties from every target are posted
                // against that first path.
                if (firstTarget.Length == 0)
                {
                    firstTarget = targetPath;
                }

                var fileNodes = (ArrayList)entry.getValue();
                CQConnectorUtil.WriteStringToLog("{Upload}", targetPath);
                var cqnode = new CQNode(cmsSession, null, targetPath, MyHttpClient.GetUserID(cmsSession));
                // A target that does not exist is skipped without an error or a missing-file
                // entry.
                if (cqnode.exists())
                {
                    // Here the context passed to uploadAllNodes is the first file of the entry,
                    // where the single-file upload passes null.
                    uploadAllNodes(cmsSession, cqnode, fileNodes, ((CQFileNode)fileNodes.get(0)).getFile());
                    CQConnectorUtil.WriteStringToLog("{Upload}", targetPath, true);
                }
            }

            exitExecutor();
            CQConnectorUtil.WriteStringToLog("{Upload}: Update Properties");
            updateProperties(cmsSession, firstTarget, m_propertyMap);
            if (m_uploadMainNodePath != null)
            {
                return m_uploadMainNodePath;
            }

            return null;
        }
        catch (System.Exception exception)
        {
            var ex = ByteCodeHelper.MapException<java.lang.Exception>(exception, ByteCodeHelper.MapFlags.None);
            if (ex == null)
            {
                throw;
            }
            CQConnectorUtil.WriteStackToLog(ex, firstTarget);
            SetErrorMessage(ex.getMessage());
            return null;
        }
    }

    /// <summary>
    /// Leaves the operation state alone, and reports false both when the node has no dependents and
    /// when reading them fails.
    /// </summary>
    public virtual bool CRXNodeContainsFMDependents(System.String cmsSession, System.String nodePath)
    {
        try
        {
            CQConnectorUtil.WriteStringToLog("{NodeContainsFMDependents} Get content node",
                nodePath);
            var content = new CQNode(cmsSession, null, nodePath, MyHttpClient.GetUserID(cmsSession));
            CQConnectorUtil.WriteStringToLog("{NodeContainsFMDependents} Get content node", nodePath, true);
            CQConnectorUtil.WriteStringToLog("{NodeContainsFMDependents} Get FM_DEPENDENTS property",
                nodePath);
            // A null list and an empty list both count as having no dependents.
            var result = content.getFmDependents() != null &&
                         content.getFmDependents().size() > 0;
            CQConnectorUtil.WriteStringToLog("{NodeContainsFMDependents} Get FM_DEPENDENTS property", nodePath, true);
            return result;
        }
        catch (System.Exception exception)
        {
            var ex = ByteCodeHelper.MapException<java.lang.Exception>(exception, ByteCodeHelper.MapFlags.None);
            if (ex == null)
            {
                throw;
            }
            CQConnectorUtil.WriteStackToLog(ex, nodePath);
            return false;
        }
    }

    /// <summary>
    /// viewOnlyDir selects the target folder and is also passed on as the read-only flag, so files
    /// fetched into the view-only folder are always made read-only.
    /// </summary>
    public virtual System.String CRXNodeOpenReadOnly(System.String cmsSession, System.String nodePath, bool viewOnlyDir)
    {
        ClearOperationState();
        if (!viewOnlyDir)
        {
            m_currentDir = CQConnectorUtil.getWorkingApplicationDir(cmsSession);
        }
        else
        {
            m_currentDir = CQConnectorUtil.getViewOnlyApplicationDir(cmsSession);
        }

        System.String localPath = null;
        try
        {
            // Host paths may use backslashes, and the repository expects forward slashes.
            nodePath = nodePath.Replace('\\', '/');
            var userID = MyHttpClient.GetUserID(cmsSession);
            var cqnode = new CQNode(cmsSession, null, nodePath, userID);
            if (!cqnode.exists())
            {
                return null;
            }

            CQConnectorUtil.WriteStringToLog("{OpenReadOnly} Download file(s)", nodePath);
            initExecutor();
            // Downloads the main file and walks its fmDependents recursively in this thread.
            localPath = downloadNodeAndDependents(cmsSession, cqnode, nodePath, viewOnlyDir);
            exitExecutor();
            CQConnectorUtil.WriteStringToLog("{OpenReadOnly} Download file(s)", nodePath, true);
        }
        catch (System.Exception exception)
        {
            var ex = ByteCodeHelper.MapException<java.lang.Exception>(exception, ByteCodeHelper.MapFlags.None);
            if (ex == null)
            {
                throw;
            }
            CQConnectorUtil.WriteStackToLog(ex, nodePath);
            SetErrorMessage(ex.getMessage());
        }

        // A path is returned only when the file really exists on disk, so a failed download gives
        // null even after a path was computed.
        if (localPath != null && new File(localPath).exists())
        {
            return localPath;
        }

        return null;
    }

    public virtual System.String CRXNodeCheckout(System.String cmsSession, System.String nodePath, bool checkoutWithDependents)
    {
        // Per-file error counts are kept, and m_currentDir is set before checkoutFiles builds
        // local paths from it.
        ClearOperationState(false);
        m_currentDir = CQConnectorUtil.getWorkingApplicationDir(cmsSession);
        System.String localPath = null;
        try
        {
            var userID = MyHttpClient.GetUserID(cmsSession);
            var cqnode = new CQNode(cmsSession, null, nodePath, userID);
            if (!cqnode.exists())
            {
                return null;
            }

            CQConnectorUtil.WriteStringToLog("{NodeCheckout} Download file(s)", nodePath);
            initExecutor();
            // Overwrite is false, so a file already checked out by this user keeps its local copy;
            // dependents are queued as tasks only when checkoutWithDependents is set.
            localPath = checkoutFiles(cmsSession, cqnode, nodePath, false, userID, checkoutWithDependents);
            exitExecutor();
            CQConnectorUtil.WriteStringToLog("{NodeCheckout} Download file(s)", nodePath, true);
            // Stores the lock tokens taken during this checkout in the user's token list once all
            // tasks are done.
            WriteTokenInfo(cmsSession, userID);
        }
        catch (System.Exception exception)
        {
            var ex = ByteCodeHelper.MapException<java.lang.Exception>(exception, ByteCodeHelper.MapFlags.None);
            if (ex == null)
            {
                throw;
            }
            CQConnectorUtil.WriteStackToLog(ex, nodePath);
            SetErrorMessage(ex.getMessage());
        }

        System.String missingFileList = m_executor.GetMissingFileList();
        // This is a substring test, so it also matches a message such as "/a/b.fm is locked by u"
        // and any missing path that begins with nodePath, like "/a/b.fm.bak" for "/a/b.fm"; any
        // such match gives null.
        if (missingFileList.Contains(nodePath))
        {
            return null;
        }

        return localPath;
    }

    public virtual System.String CRXNodeDownloadDependents(System.String cmsSession, System.String nodePath)
    {
        ClearOperationState();
        m_currentDir = CQConnectorUtil.getWorkingApplicationDir(cmsSession);
        System.String result = null;
        try
        {
            var cqnode = new CQNode(cmsSession, null, nodePath, MyHttpClient.GetUserID(cmsSession));
            if (!cqnode.exists())
            {
                return null;
            }

            CQConnectorUtil.WriteStringToLog("{NodeDownloadDependents} Download file(s)", nodePath);
            initExecutor();
            // Same recursive download as the read-only open, but into the working folder and with
            // readOnly false, so only files not checked out by this user end up read-only.
            result = downloadNodeAndDependents(cmsSession, cqnode, nodePath, false);
            exitExecutor();
            CQConnectorUtil.WriteStringToLog("{NodeDownloadDependents} Download file(s)", nodePath, true);
        }
        catch (System.Exception exception)
        {
            var ex = ByteCodeHelper.MapException<java.lang.Exception>(exception, ByteCodeHelper.MapFlags.None);
            if (ex == null)
            {
                throw;
            }
            CQConnectorUtil.WriteStackToLog(ex, nodePath);
            SetErrorMessage(ex.getMessage());
        }

        if (result != null && new File(result).exists())
        {
            return result;
        }

        return null;
    }

    public virtual System.String CRXNodeDownload(System.String cmsSession, System.String nodePath)
    {
        ClearOperationState();
        m_currentDir = CQConnectorUtil.getWorkingApplicationDir(cmsSession);
        System.String result = null;
        try
        {
            var userID = MyHttpClient.GetUserID(cmsSession);
            var cqnode = new CQNode(cmsSession, null, nodePath, userID);
            if (!cqnode.exists())
            {
                return null;
            }

            CQConnectorUtil.WriteStringToLog("{NodeDownload} Download file", nodePath);
            initExecutor();
            // Fetches only the node itself with overwrite set; no dependents are downloaded and
            // the path is returned without a check that the file exists.
            result = downloadContent2(cmsSession, cqnode, nodePath, true, false);
            exitExecutor();
            CQConnectorUtil.WriteStringToLog("{NodeDownload} Download file", nodePath, true);
        }
        catch (System.Exception exception)
        {
            var ex = ByteCodeHelper.MapException<java.lang.Exception>(exception, ByteCodeHelper.MapFlags.None);
            if (ex == null)
            {
                throw;
            }
            CQConnectorUtil.WriteStackToLog(ex, nodePath);
            SetErrorMessage(ex.getMessage());
        }
        return result;
    }

    public virtual bool CRXNodeCancelCheckout(System.String cmsSession, System.String nodePath, bool revertAllFile, bool revertUnchangedFiles)
    {
        ClearOperationState();
        m_currentDir = CQConnectorUtil.getWorkingApplicationDir(cmsSession);
        try
        {
            var userID = MyHttpClient.GetUserID(cmsSession);
            var cqnode = new CQNode(cmsSession, null, nodePath, userID);
            if (!cqnode.exists())
            {
                return false;
            }
            // The whole cancel runs as one CancelCheckoutInit task, which receives the user's
            // stored lock tokens.
            CQNodeToken.ClearNodeTokenList();
            CQConnectorUtil.WriteStringToLog("{NodeCancelCheckout} Cancel Checkout File");
            initExecutor();
            ExecuteTask(new CQConnectorInterface.CancelCheckoutInit(this, cmsSession, nodePath, revertAllFile, revertUnchangedFiles, userID,
                getLockTokenInfo(cmsSession, userID)));
            exitExecutor();
            CQConnectorUtil.WriteStringToLog("{NodeCancelCheckout} Cancel Checkout File", true);
            // Runs only when the task and exitExecutor finished without an exception.
            RemoveToken(cmsSession, userID);
        }
        catch (System.Exception exception)
        {
            var ex = ByteCodeHelper.MapException<java.lang.Exception>(exception, ByteCodeHelper.MapFlags.None);
            if (ex == null)
            {
                throw;
            }
            CQConnectorUtil.WriteStackToLog(ex, nodePath);
            SetErrorMessage(ex.getMessage());
        }

        // Reports the executor's task status, which the cancel task sets to false when
        // allNodeCancelCheckout fails; a missing node returns false before the task runs.
        return m_executor.GetTaskStatus();
    }

    public virtual System.String CQNodeGetCheckedOutFilePath(System.String cmsSession, System.String nodePath)
    {
        // Pure string work with no repository call: with a working folder "C:\w" and
        // "/content/a.xml" this gives "C:\w/content/a.xml", and the replace below makes it
        // "C:\w\content\a.xml".
        var localPath = new StringBuilder().append(CQConnectorUtil.getWorkingApplicationDir(cmsSession))
            .append(
                nodePath)
            .toString();
        return localPath.Replace('/', '\\');
    }

    /// <summary>
    /// Leaves the operation state alone and builds the local path from the server's getPath()
    /// instead of the nodePath it was given.
    /// </summary>
    public virtual System.String CMSNodeCheckinGetNode(System.String cmsSession, System.String nodePath)
    {
        m_currentDir = CQConnectorUtil.getWorkingApplicationDir(cmsSession);
        System.String localPath = null;
        try
        {
            CQConnectorUtil.WriteStringToLog("{NodeGetPath} Get Node", nodePath);
            var cqnode = new CQNode(cmsSession, null, nodePath, MyHttpClient.GetUserID(cmsSession));
            CQConnectorUtil.WriteStringToLog("{NodeGetPath} Get Node", nodePath, true);
            if (!cqnode.exists())
            {
                return null;
            }

            localPath = new StringBuilder().append(m_currentDir)
                .append(cqnode.getPath())
                .toString();
            localPath = localPath.Replace('/', '\\');
            return localPath;
        }
        catch (System.Exception exception)
        {
            var ex = ByteCodeHelper.MapException<java.lang.Exception>(exception, ByteCodeHelper.MapFlags.None);
            if (ex == null)
            {
                throw;
            }
            // After an exception localPath is still null, so the method returns null.
            CQConnectorUtil.WriteStackToLog(ex, nodePath);
        }

        return localPath;
    }
}
