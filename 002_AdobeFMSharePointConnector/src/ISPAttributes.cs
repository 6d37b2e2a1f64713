/*
 * Typed collection of attributes with no members of its own.
 */
namespace Adobe.FM.SharePoint.Connector
{
    public interface ISPAttributes : ISPCollection
    {
    }
}
