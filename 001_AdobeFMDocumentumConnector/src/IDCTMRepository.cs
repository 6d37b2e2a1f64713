/*
 * Contract for a connected repository, obtained from IDCTMRepositoryNamespace.GetRepository. It
 * hands out IDCTMObject instances by id, by path or from a DQL query string. It lists types and
 * formats, each call taking a flag for fetching cached values. It also runs searches and uploads
 * that take parameter objects built by IDCTMUtils.
 */
using System;

namespace Adobe.FM.Documentum.Connector
{
  public interface IDCTMRepository
  {
    IDCTMObject               GetObjectOnRepId(string strId);
    IDCTMObject               GetObjectOnRepPath(string strPath);
    IDCTMTypes                GetTypes(bool bFetchCachedTypes);
    IDCTMTypes                GetSearchableTypes(bool bFetchCachedTypes);
    IDCTMObjectFormats        GetObjectFormats(bool bFetchCachedFormats);
    IDCTMObjects              GetCabinets();
    IDCTMObject               CreateCabinet(string strName);
    IDCTMDRL                  DecodeDRL(string strDRL);
    string                    DownloadReadOnlyContent(string strObjId);
    void                      RegisterFrameSpecifcTypes();
    bool                      AreFrameSpecificTypesRegsitered();
    IDCTMObject               CreateContainerPath(string strFolderOrCabinetPath);
    /// <summary>
    /// Upload takes a destination path string and an IDCTMComponent built with
    /// IDCTMUtils.CreateDCTMComponent; CreateContainerPath takes the same kind of path string.
    /// </summary>
    IDCTMObject               Upload(string strFolderOrCabinetPath, IDCTMComponent dctmComponent);
    /// <summary>
    /// The returned IDCTMSearchResult is read through its MoreResults flag and Next property.
    /// </summary>
    IDCTMSearchResult         Search(IDCTMSearchParam dctmSearchParam);
    IDCTMRepositoryPreference DCTMPreference { get; }
    IDCTMUser                 ConnectedUser { get; }
    IDCTMObjects              GetAllCheckedoutObjects();
    IDCTMObjects              ExecuteDQLQuery(String queryStr);
  }
}
