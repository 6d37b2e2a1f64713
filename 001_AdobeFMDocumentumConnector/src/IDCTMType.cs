/*
 * Describes one repository type through read-only text fields and an attribute list returned by
 * GetAttributes.
 */
using System;

namespace Adobe.FM.Documentum.Connector
{
  public interface IDCTMType
  {
    String Name { get; }
    String Label { get; }
    String Description { get; }
    String ParentName { get; }
    bool   IsCabinet { get; }
    
    IDCTMAttributes GetAttributes(bool bFetchCachedAttributes);
  }
}
