/*
 * Describes one local file or folder for upload, with every property settable and Children and
 * References each typed as IDCTMComponents.
 */
using System;

namespace Adobe.FM.Documentum.Connector
{
  public interface IDCTMComponent
  {
    bool      ComponentIsFolder { get; set; }
    String    ComponentAbsoluteLocalPath { get; set; }
    String    ComponentRelativeFilePath { get; set; }
    String    ComponentFormat { get; set; }
    IDCTMComponents Children { get; set; }
    IDCTMComponents References  { get; set; }
    String    ComponentAlternateLocalPath { get; set; }
    bool      IsLegacyComponent { get; set; }
  }
}
