/*
 * Search expression that carries a single text value, with no attribute or condition.
 */
namespace Adobe.FM.SharePoint.Connector
{
    public interface ISPFullTextSearchExpression : ISPSearchExpression
    {
        string AttributeValue { get; }
    }
}
