/*
 * User-settable repository options: a location, how existing objects are versioned on upload,
 * connection and logging flags, which containers are shown, and how many library children are
 * fetched.
 */
namespace Adobe.FM.SharePoint.Connector
{
    public interface ISPRepositoryPreference
    {
        string RepositoryLocation { get; set; }
        bool VersionExistingObjectOnUpload { get; set; }
        SP_VERSIONING_STRATEGY VersionStrategyForExistingObjectOnUpload { get; set; }
        bool DitaExchangeConnection { get; set; }
        bool LoggingEnable { get; set; }
        bool ShowSites { get; set; }
        bool ShowLists { get; set; }
        int LibraryChildrenFetchCount { get; set; }
    }
}
