/// <summary>
/// Carries a connector, session, node path and label, so that running the task applies the label to
/// that node through the connector's addVersionLabel call.
/// </summary>
internal sealed class AddVersionLabelTask : CQTask
{
  private string nodePath;
  internal CQConnectorInterface Connector;
  private string session;
  private string label;

  internal AddVersionLabelTask(CQConnectorInterface connector, string nodePath, string session, string label)
    : base("AddVersionLabelTask")
  {
    this.Connector = connector;
    this.session = session;
    this.label = label;
    this.nodePath = nodePath;
  }

  public override void RunInternal()
  {
    this.Connector.addVersionLabel(this.session, this.nodePath, this.label);
  }
}
