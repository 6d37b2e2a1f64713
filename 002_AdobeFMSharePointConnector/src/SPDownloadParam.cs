/*
 * Holds two download flags, both false on a new instance.
 */
namespace Adobe.FM.SharePoint.Connector
{
    internal class SPDownloadParam : ISPDownloadParam
    {
        public bool DownloadDependents { get; set; }
        public bool DownloadRoot { get; set; }
    }
}
