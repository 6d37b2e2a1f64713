/*
 * Read-only node returned by IDCTMObject.GetDCTMNode, pairing an object with child and reference
 * nodes.
 */
namespace Adobe.FM.Documentum.Connector
{
  public interface IDCTMNode
  {
    string        ComponentRelativeFilePath { get; }
    IDCTMObject   DCTMObject { get; }
    IDCTMNodes    Children { get; }
    IDCTMNodes    References { get; }
  }
}
