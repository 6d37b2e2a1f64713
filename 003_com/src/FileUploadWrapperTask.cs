/*
 * Uploads one local file as a node, in a server folder that mirrors where the file sits relative
 * to the main file. The main file goes straight under the base path. For other files, the "../"
 * steps of the relative path are applied to the base path, and the resulting folder is created
 * unless it is already in the shared createdFolders set. A file is recorded as missing instead of
 * uploaded if its folder cannot be resolved or its target node is checked out by another user.
 * When the main file uploads successfully, its node path is stored on the connector.
 */
using IKVM.Runtime;
using java.lang;
using java.net;

internal sealed class FileUploadWrapperTask : CQTask
{
  private CQFileNode fileNode;
  internal CQConnectorInterface Connector;
  private string basePath;
  private string mainFilePath;
  private string context;
  private ConcurrentHashSet createdFolders;
  private string session;
  private CQNode parentNode;
  private string userId;

  internal void AddToMissingFileWrapper(string filePath, string context)
  {
    // The context-aware overload is used only when the context is non-null and non-empty.
    if (context != null && !String.instancehelper_isEmpty(context))
    {
      CQConnectorInterface.AddToMissingFile(filePath, context);
    }
    else
    {
      CQConnectorInterface.AddToMissingFile(filePath);
    }
  }

  internal FileUploadWrapperTask(CQConnectorInterface connector, CQFileNode fileNode, string basePath, string mainFilePath, string context, ConcurrentHashSet createdFolders, string session, CQNode parentNode, string userId)
    : base("FileUploadWrapperTask")
  {
    this.Connector = connector;
    this.basePath = basePath;
    this.mainFilePath = mainFilePath;
    this.context = context;
    this.createdFolders = createdFolders;
    this.session = session;
    this.parentNode = parentNode;
    this.userId = userId;
    this.fileNode = fileNode;
  }

  public override void RunInternal()
  {
    try
    {
      string nodePath = this.basePath;
      bool isMainFile = String.instancehelper_equalsIgnoreCase(this.mainFilePath, this.fileNode.getFile());
      // Escapes "%" before "+" so that the URLDecoder.decode call below restores both exactly. For
      // example, "a+b%.x" becomes "a%2bb%25.x" and decodes back to "a+b%.x", instead of the "+"
      // becoming a space.
      string filePath = String.instancehelper_replaceAll(String.instancehelper_replaceAll(this.fileNode.getFile(), "%", "%25"), "\\+", "%2b");
      if (!isMainFile)
      {
        string parentMarker = "../";
        string relativePath = CQConnectorUtil.getRelativePath(filePath, this.mainFilePath, "\\");
        if (relativePath == null || String.instancehelper_isEmpty(relativePath))
        {
          this.AddToMissingFileWrapper(filePath, this.context);
          return;
        }
        relativePath = String.instancehelper_replace(relativePath, '\\', '/');
        // Each "../" removes the last segment of nodePath and drops the relative path up to the
        // first "../". For example, base "/c/proj" with "../lib/p.x" gives "/c" and "lib/p.x".
        // Climbing past a path with no "/" sets nodePath to null, which is then reported as
        // missing.
        while (relativePath.Contains(parentMarker))
        {
          if (nodePath.Contains("/"))
          {
            nodePath = String.instancehelper_substring(nodePath, 0, String.instancehelper_lastIndexOf(nodePath, '/'));
            relativePath = String.instancehelper_substring(relativePath, String.instancehelper_indexOf(relativePath, parentMarker) + String.instancehelper_length(parentMarker));
          }
          else
          {
            nodePath = null;
            break;
          }
        }
        if (nodePath != null)
        {
          string fullPath = new StringBuilder(String.valueOf(nodePath)).append("/").append(relativePath).toString();
          // Joins the two parts and then drops the file name, leaving the target folder, so
          // "/c/lib/p.x" becomes "/c/lib".
          nodePath = String.instancehelper_substring(fullPath, 0, String.instancehelper_lastIndexOf(fullPath, '/'));
          CQConnectorUtil.WriteStringToLog(new StringBuilder("CHECKING: ").append(nodePath).toString());
          if (!this.createdFolders.contains(nodePath))
          {
            // A null result from EnsureExist is not cached and falls through to the missing-file
            // branch.
            nodePath = CQConnectorInterface.EnsureExist(this.session, this.parentNode.isDamAsset(), nodePath);
            if (nodePath != null)
            {
              CQConnectorUtil.WriteStringToLog(new StringBuilder("ADDING: ").append(nodePath).toString());
              this.createdFolders.add(nodePath);
            }
          }
        }
      }
      if (nodePath == null || String.instancehelper_isEmpty(nodePath))
      {
        this.AddToMissingFileWrapper(filePath, this.context);
        return;
      }
      // Reuses the parent node when the folder is the base path itself, and otherwise builds a
      // node for the folder under the task's user ID.
      CQNode node = !String.instancehelper_equals(nodePath, this.basePath) ? new CQNode(this.session, null, nodePath, this.userId) : this.parentNode;
      string[] dependency = (string[]) this.fileNode.getDependents().toArray(new string[this.fileNode.getDependents().size()]);
      filePath = URLDecoder.decode(filePath, "UTF-8");
      // The file name is the text after the last platform directory separator, or the whole path
      // when there is none.
      string fileName = String.instancehelper_substring(filePath, String.instancehelper_lastIndexOf(filePath, System.IO.Path.DirectorySeparatorChar) + 1);
      string targetPath = new StringBuilder(String.valueOf(node.getPath())).append("/").append(fileName).toString();
      CQNode cqNode = new CQNode(this.session, null, targetPath, node.getUserID());
      // The upload is skipped when the target already exists and is checked out by someone else.
      // In that case the target path plus the lock message is recorded as missing.
      if (cqNode.exists() && cqNode.isCheckedOut() && !cqNode.isCheckedOutByCurrentUser())
      {
        this.AddToMissingFileWrapper(new StringBuilder(String.valueOf(targetPath)).append(CQConnectorUtil.GetNodeIsLockedMessage()).toString(), this.context);
      }
      else
      {
        CQConnectorUtil.WriteStringToLog("  {UploadAllNodes} Upload file", filePath);
        bool uploaded = CQConnectorInterface.uploadSingleNode(this.session, node, filePath, fileName, dependency, this.userId, isMainFile, this.context);
        CQConnectorUtil.WriteStringToLog("  {UploadAllNodes} Upload file", filePath, true);
        if (uploaded && isMainFile)
          CQConnectorInterface.SetUploadMainNodePath(cqNode.getPath());
      }
    }
    catch (System.Exception ex)
    {
      java.lang.Exception mapped = ByteCodeHelper.MapException<java.lang.Exception>(ex, ByteCodeHelper.MapFlags.None);
      // Exceptions that do not map to a Java exception are rethrown, while mapped ones are logged
      // against the file.
      if (mapped == null)
        throw;
      CQConnectorUtil.WriteStackToLog(mapped, this.fileNode.getFile());
    }
  }
}
