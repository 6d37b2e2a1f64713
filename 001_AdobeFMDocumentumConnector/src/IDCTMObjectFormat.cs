/*
 * Describes one object format; its string[] Class property is hidden from COM clients.
 */
using System.Runtime.InteropServices;

namespace Adobe.FM.Documentum.Connector
{
  public interface IDCTMObjectFormat
  {
    string    Name { get; }
    [ComVisible(false)]
    string[]  Class { get; }
    string    Description { get; }
    bool      IsXML { get; }
  }
}
