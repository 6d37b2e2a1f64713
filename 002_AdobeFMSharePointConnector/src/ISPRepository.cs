/*
 * Connection-level view of a repository: names, host and user, the last error, a preference that
 * can only be set, root and path lookup, and a cache reset.
 */
namespace Adobe.FM.SharePoint.Connector
{
    public interface ISPRepository
    {
        string Name { get; }
        string SPHost { get; }
        string UserName { get; }
        string UserDisplayName { get; }
        ISPError LastSPError { get; }
        ISPRepositoryPreference RepositoryPreference { set; }
        ISPObject GetRepositoryRoot();
        ISPObject GetObjectOnRepPath(string strPath);
        void CleanCache();
    }
}
