/*
 * Typed collection of repository objects with no members of its own.
 */
namespace Adobe.FM.SharePoint.Connector
{
    public interface ISPObjects : ISPCollection
    {
    }
}
