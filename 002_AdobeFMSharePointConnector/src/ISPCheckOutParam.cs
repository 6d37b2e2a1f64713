/*
 * Single check-out option: whether dependents are checked out as well.
 */
namespace Adobe.FM.SharePoint.Connector
{
    public interface ISPCheckOutParam
    {
        bool CheckOutDependents { get; set; }
    }
}
