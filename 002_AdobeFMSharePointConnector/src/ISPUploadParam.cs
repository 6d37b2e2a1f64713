/*
 * Upload options: a source path that may be a folder, and whether dependents are uploaded with
 * their own comment.
 */
namespace Adobe.FM.SharePoint.Connector
{
    public interface ISPUploadParam
    {
        string FilePath { get; set; }
        bool IsFolderPath { get; set; }
        bool UploadDependents { get; set; }
        string UploadDependentComment { get; set; }
    }
}
