/*
 * Download options: whether dependents and the root are fetched.
 */
namespace Adobe.FM.SharePoint.Connector
{
    public interface ISPDownloadParam
    {
        bool DownloadDependents { get; set; }
        bool DownloadRoot { get; set; }
    }
}
