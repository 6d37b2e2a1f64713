/*
 * Wraps one string value used in a property search.
 */
namespace Adobe.FM.SharePoint.Connector
{
    public interface ISPSimpleExpressionValue
    {
        string Value { get; }
    }
}
