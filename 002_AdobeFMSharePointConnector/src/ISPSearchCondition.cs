/*
 * One search condition with its display label.
 */
namespace Adobe.FM.SharePoint.Connector
{
    public interface ISPSearchCondition
    {
        SP_SEARCH_CONDITION Condition { get; }
        string Label { get; }
    }
}
