/*
 * Init takes an SDK path string, and GetRepository takes a repository name, login, password and
 * preference object and returns an IDCTMRepository.
 */
using System;

namespace Adobe.FM.Documentum.Connector
{
  public interface IDCTMRepositoryNamespace
  {
    void                        Init(String strDFSSDKPath);
    IDCTMRepository             GetRepository(String strRepositoryName, String strUserLoginName, 
                                              String strPassword, IDCTMRepositoryPreference dctmRepPreference);
  }
}
