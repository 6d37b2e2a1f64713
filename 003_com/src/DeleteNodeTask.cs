/*
 * Deletes one node path over HTTP and returns as soon as that succeeds. On failure it records the
 * path as missing, and it clears a success flag the caller shares only when the failed path is the
 * main node.
 */
using java.lang;
using java.util.concurrent.atomic;

internal sealed class DeleteNodeTask : CQTask
{
  private string nodePath;
  internal CQConnectorInterface Connector;
  private string session;
  private string mainNodePath;
  private AtomicBoolean success;

  internal DeleteNodeTask(CQConnectorInterface connector, string nodePath, string session, string mainNodePath, AtomicBoolean success)
    : base("CQDeleteNodeTask")
  {
    this.Connector = connector;
    this.session = session;
    this.mainNodePath = mainNodePath;
    this.success = success;
    this.nodePath = nodePath;
  }

  public override void RunInternal()
  {
    if (MyHttpClient.Delete(this.session, this.nodePath))
      return;
    // This is a case-sensitive Java string comparison, and a failure on any other path leaves the
    // flag as it was.
    if (String.instancehelper_equals(this.nodePath, this.mainNodePath))
      this.success.set(false);
    CQConnectorInterface.AddToMissingFile(this.nodePath);
  }
}
