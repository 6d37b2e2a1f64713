/*
 * Typed collection of search expressions with no members of its own.
 */
namespace Adobe.FM.SharePoint.Connector
{
    public interface ISPSearchExpressions : ISPCollection
    {
    }
}
