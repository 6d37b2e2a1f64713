/*
 * Builds one XML "node" element that describes a dependent of a parent node, adds it to a shared
 * element set, and can recurse into that dependent's own dependencies. The dependent's path is
 * resolved against the folder of the parent path. It is skipped if the connector reports it as
 * already processed, and otherwise queried for existence, versioning and checkout state to fill
 * the element's attributes. Elements are created from the caller's Document, so all results belong
 * to one DOM tree. Java exceptions are logged against the dependent name and swallowed, while
 * other exceptions propagate.
 */
using IKVM.Runtime;
using java.lang;
using org.w3c.dom;

internal sealed class DependencyTask : CQTask
{
  private string dependent;
  internal CQConnectorInterface Connector;
  private string parentPath;
  private string session;
  private CQNode parentNode;
  private Document document;
  private ConcurrentHashSet elements;
  private bool recursive;

  internal DependencyTask(CQConnectorInterface connector, string dependent, string parentPath, string session, CQNode parentNode, Document document, ConcurrentHashSet elements, bool recursive)
    : base("DependencyTask")
  {
    this.Connector = connector;
    this.parentPath = parentPath;
    this.session = session;
    this.parentNode = parentNode;
    this.document = document;
    this.elements = elements;
    this.recursive = recursive;
    this.dependent = dependent;
  }

  public override void RunInternal()
  {
    try
    {
      // Keeps the parent path up to and including its last "/" as the base folder, so
      // "/a/b/main.x" gives "/a/b/". A parent path with no "/" gives an empty base.
      string childPath = CQConnectorInterface.GetRelativeNodePath(String.instancehelper_substring(this.parentPath, 0, String.instancehelper_lastIndexOf(this.parentPath, "/") + 1), this.dependent);
      CQConnectorUtil.WriteStringToLog("  {getDependencyData} Get Child Path", childPath);
      // When the path is reported as processed, the task returns here and adds no element or
      // recursion for it.
      if (CQConnectorInterface.IsFileAlreadyProcessed(this.Connector, childPath))
        return;
      CQNode node = new CQNode(this.session, null, childPath, this.parentNode.getUserID());
      Element element = this.document.createElement("node");
      // The display name is the last path segment, so "/a/b/part.x" gives "part.x". A path without
      // "/" uses the raw dependent string instead.
      if (childPath.Contains("/"))
      {
        element.setAttribute("name", String.instancehelper_substring(childPath, String.instancehelper_lastIndexOf(childPath, '/') + 1));
      }
      else
      {
        element.setAttribute("name", this.dependent);
      }
      if (node.exists())
      {
        element.setAttribute("serverpath", childPath);
      }
      else
      {
        // A node that does not exist gets the connector's missing-file message where the server
        // path would go.
        element.setAttribute("serverpath", CQConnectorInterface.GetMissingFileMessage());
      }
      if (node.isVersionable())
      {
        element.setAttribute("version", "Latest");
        CQConnectorUtil.WriteStringToLog("  {getDependencyData} Get Version jcr:created", childPath);
        element.setAttribute("createdon", node.getCreated());
        CQConnectorUtil.WriteStringToLog("  {getDependencyData} Get Version jcr:created", childPath, true);
      }
      else
      {
        element.setAttribute("version", "");
        CQConnectorUtil.WriteStringToLog("  {getDependencyData} Get Version jcr:created", childPath);
        element.setAttribute("createdon", node.getCreated());
        CQConnectorUtil.WriteStringToLog("  {getDependencyData} Get Version jcr:created", childPath, true);
      }
      if (node.isCheckedOut())
      {
        element.setAttribute("ischeckedout", "True");
      }
      else
      {
        element.setAttribute("ischeckedout", "False");
      }
      // The extension is the text after the last "." of the dependent, so "part.x" gives "x". With
      // no ".", lastIndexOf returns -1 and the whole name is used.
      int startIndex = String.instancehelper_lastIndexOf(this.dependent, ".");
      string fileType = String.instancehelper_substring(this.dependent, startIndex + 1, String.instancehelper_length(this.dependent));
      if (node.exists())
      {
        element.setAttribute("filetype", fileType);
      }
      else
      {
        element.setAttribute("filetype", "");
      }
      if (node.isCheckedOutByCurrentUser())
      {
        element.setAttribute("isCheckedOutByCurrentUser", "True");
      }
      else
      {
        element.setAttribute("isCheckedOutByCurrentUser", "False");
      }
      element.setAttribute("isLatestVersion", "True");
      CQConnectorUtil.WriteStringToLog("  {getDependencyData} Add Elems", childPath);
      this.elements.add(element);
      CQConnectorUtil.WriteStringToLog("  {getDependencyData} Add Elems", childPath, true);
      // In non-recursive mode, work stops after this single element.
      if (!this.recursive)
        return;
      // Recursion reuses the same document, element set and session, with the child node as the
      // new parent.
      CQConnectorInterface.LoadDependencyData(this.Connector, node, this.session, this.document, this.recursive, this.elements);
    }
    catch (System.Exception ex)
    {
      if (ByteCodeHelper.MapException<java.lang.Exception>(ex, ByteCodeHelper.MapFlags.Unused) != null)
      {
        CQConnectorUtil.WriteStackToLog(ex, this.dependent);
        return;
      }
      throw;
    }
  }
}
