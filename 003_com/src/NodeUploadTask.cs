/*
 * Runs one upload as a task. The target node path is formed from the parent node's path, "/" and
 * the node name, and it is passed with all the other parameters to the connector's
 * StartUploadTask. Java exceptions are logged as stack trace text, and anything else is rethrown.
 */
using IKVM.Runtime;
using java.lang;

internal sealed class NodeUploadTask : CQTask
{
  private string session;
  private CQNode parentNode;
  private string nodeName;
  private string localFilePath;
  private string[] dependency;
  private bool isMainNode;
  private string baseFilePath;

  internal NodeUploadTask(string session, CQNode parentNode, string nodeName, string localFilePath, string[] dependency, bool isMainNode, string baseFilePath)
    : base("CQUploadTask")
  {
    this.session = session;
    this.parentNode = parentNode;
    this.nodeName = nodeName;
    this.localFilePath = localFilePath;
    this.dependency = dependency;
    this.isMainNode = isMainNode;
    this.baseFilePath = baseFilePath;
  }

  public override void RunInternal()
  {
    try
    {
      // For example, parent path "/c/lib" and node name "p.x" give the target path "/c/lib/p.x".
      CQConnectorInterface.StartUploadTask(this.session, this.parentNode, new StringBuilder(String.valueOf(this.parentNode.getPath())).append("/").append(this.nodeName).toString(), this.nodeName, this.localFilePath, this.dependency, this.isMainNode, this.baseFilePath);
    }
    catch (System.Exception ex)
    {
      java.lang.Exception mapped = ByteCodeHelper.MapException<java.lang.Exception>(ex, ByteCodeHelper.MapFlags.None);
      if (mapped == null)
        throw;
      CQConnectorUtil.WriteStackToLog(CQConnectorInterface.getStackTrace(mapped));
    }
  }
}
