/*
 * Contract for one repository item, the type that IDCTMRepository lookups, uploads and container
 * creation return. Read-only properties report identity, format, version and checkout state.
 * Methods act on the item itself, and the ones that produce or relocate an item (Copy, Move, Link,
 * CreateFolder, CreateDocument) return the resulting IDCTMObject so the caller can keep working
 * with it.
 */
using System;

namespace Adobe.FM.Documentum.Connector
{
  public interface IDCTMObject
  {
    string                    Id { get; }
    DCTM_OBJECT_TYPE          ObjectType { get; }
    string                    Type { get; }
    DCTM_OBJECT_FORMAT        ObjectFormat { get; }
    string                    Format { get; }
    bool                      IsCheckedOut { get; }
    string                    CheckedOutMachineName { get; }
    bool                      IsLatestVersion { get; }
    bool                      IsCurrentVersion { get; }
    int                       BranchCount { get; }
    string                    CurrentVersion { get; }
    string                    NextMajorVersion { get; }
    string                    NextMinorVersion { get; }
    /// <summary>
    /// VersionLabel is the generic IDCTMCollection, so COM callers read its labels through Count
    /// and Get(index) rather than by enumeration.
    /// </summary>
    IDCTMCollection           VersionLabel { get; }
    string                    Version_Root_Id { get; }
    string                    Checked_Out_By { get; }
    string                    Checked_Out_Date { get; }
    string                    Name { get; }
    string                    Title { get; }
    string                    Subject { get; }
    string                    UserComment { get; }
    bool                      IsCheckedoutLocally { get; }
    bool                      IsCheckedOutLocallyByConnectedUser { get; }
    string                    LatestViewedFilePath { get; }
    /// <summary>
    /// Copy, Move and Link each take the destination as another IDCTMObject and return an
    /// IDCTMObject.
    /// </summary>
    IDCTMObject               Copy(IDCTMObject dctmTargetLocation);
    IDCTMObject               Move(IDCTMObject dctmTargetLocation);
    IDCTMObject               Link(IDCTMObject dctmTargetLocation);
    /// <summary>
    /// Takes an IDCTMDeleteParam from IDCTMUtils.CreateDeleteParam carrying the version and
    /// virtual-document deletion strategies.
    /// </summary>
    void                      Delete(IDCTMDeleteParam dctmDeleteParam);
    IDCTMObjects              GetPeerReferences();
    IDCTMObjects              GetChildren(bool bRetrieveOnlyImmediateChildren);
    string                    GetCheckedoutFilePath();
    string                    DownloadReadOnlyContent();
    void                      Rename(string strNewName);
    /// <summary>
    /// Accepts the same IDCTMAttributeValuePairs type that GetDisplayableAttributeValuePairs
    /// returns and IDCTMUtils.CreateAttributeValuePairs creates.
    /// </summary>
    void                      UpdateAttributes(IDCTMAttributeValuePairs dctmAttValPairs);
    IDCTMAttributes           GetDisplayableAttributes();
    IDCTMAttributeValuePairs  GetDisplayableAttributeValuePairs();
    IDCTMAttributeValuePair   GetAttributeValuePair(string attrName);
    IDCTMObject               CreateFolder(string strName);
    IDCTMObject               CreateDocument(string strName, string strContentFilePath, string strFormat);
    /// <summary>
    /// CheckIn and CheckOut take parameter objects from IDCTMUtils.CreateCheckInParam and
    /// CreateCheckOutParam; CheckOut returns a string, while CheckIn returns nothing.
    /// </summary>
    void                      CheckIn(IDCTMCheckInParam dctmCheckInParam);
    string                    CheckOut(IDCTMCheckoutParam dctmCheckoutParam);
    void                      CancelCheckOut();
    IDCTMObjects              GetAllVersions();
    IDCTMObjects              GetAllCheckedoutObjects();
    IDCTMNode                 GetDCTMNode(bool bIncludeReferences, DCTM_VDM_DOWNLOAD kWhenToDownload);
    /// <summary>
    /// Takes the same folder-or-cabinet path string and IDCTMComponent that IDCTMRepository.Upload
    /// takes, plus a check-in parameter object.
    /// </summary>
    void                      Update(string strFolderOrCabinetPath, IDCTMComponent dctmComponent, IDCTMCheckInParam dctmCheckInParam);
  }
}
