/*
 * Removes one dependent node as a task. The dependent string is turned into a node that uses the
 * parent's user ID, and removal is handed to the connector along with the removeDependents option
 * and a success flag the caller shares.
 */
using java.util.concurrent.atomic;

internal sealed class DeleteDependentTask : CQTask
{
  private string dependent;
  internal CQConnectorInterface Connector;
  private string session;
  private CQNode parentNode;
  private bool removeDependents;
  private AtomicBoolean success;

  internal DeleteDependentTask(CQConnectorInterface connector, string dependent, string session, CQNode parentNode, bool removeDependents, AtomicBoolean success)
    : base("CQDeleteDependentTask")
  {
    this.Connector = connector;
    this.session = session;
    this.parentNode = parentNode;
    this.removeDependents = removeDependents;
    this.success = success;
    this.dependent = dependent;
  }

  public override void RunInternal()
  {
    CQConnectorUtil.WriteStringToLog("DELETE NODE: Trying to get absolute path", this.dependent);
    // The node gets the parent node's user ID rather than one supplied separately.
    CQNode node = new CQNode(this.session, null, this.dependent, this.parentNode.getUserID());
    CQConnectorInterface.InvokeRemoveFiles(this.Connector, this.session, node, this.removeDependents, this.success);
  }
}
