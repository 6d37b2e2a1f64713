/*
 * Delete options: whether dependents are included, and how versions are removed.
 */
namespace Adobe.FM.SharePoint.Connector
{
    public interface ISPDeleteParam
    {
        bool DeleteDependents { get; set; }
        SP_VERSION_DELETION_STRATEGY Version_Deletion_Strategy { get; set; }
    }
}
