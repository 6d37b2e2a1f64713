/*
 * Search request: the root expression set, a result count, and a flag for more results.
 */
namespace Adobe.FM.SharePoint.Connector
{
    public interface ISPSearchParam
    {
        ISPSearchExpressionSet RootExpression { get; set; }
        int ResultSetCount { get; set; }
        bool MoreResult { get; set; }
    }
}
