/*
 * Typed collection of list attributes with no members of its own.
 */
namespace Adobe.FM.SharePoint.Connector
{
    public interface ISPListAttributes : ISPCollection
    {
    }
}
