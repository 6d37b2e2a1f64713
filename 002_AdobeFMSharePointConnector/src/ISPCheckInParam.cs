/*
 * Options for a check-in: a comment, a cache-deletion flag and a versioning strategy.
 */
namespace Adobe.FM.SharePoint.Connector
{
    public interface ISPCheckInParam
    {
        string Comment { get; set; }
        bool DeleteCache { get; set; }
        SP_VERSIONING_STRATEGY Versioning_Strategy { get; set; }
    }
}
