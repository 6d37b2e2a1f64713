/*
 * Typed collection of search conditions with no members of its own.
 */
namespace Adobe.FM.SharePoint.Connector
{
    public interface ISPSearchConditions : ISPCollection
    {
    }
}
