/*
 * Typed collection of attribute-value pairs with no members of its own.
 */
namespace Adobe.FM.SharePoint.Connector
{
    public interface ISPAttributeValuePairs : ISPCollection
    {
    }
}
