/*
 * Settable options passed to IDCTMRepositoryNamespace.GetRepository and exposed again as
 * IDCTMRepository.DCTMPreference; custom attributes are added one string at a time and removed
 * with ClearCustomAttribute.
 */
using System;

namespace Adobe.FM.Documentum.Connector
{
  public interface IDCTMRepositoryPreference
  {
    void      AddCustomAttribute(string customAttr);
    void      ClearCustomAttribute();
    bool      ShowHiddenObjects { get; set; }
    bool      ShowPrivateCabinets { get; set; }
    String    DFSUrl { get; set; }
    String    DFSSDKPath { get; set; }

    DCTM_LOCALE  Locale { get; set; }

    bool      VersionExistingObjectOnUpload { get; set; }

    DCTM_VERSIONING_STRATEGY VersionStrategyForExistingObjectOnUpload { get; set; }
  }
}
