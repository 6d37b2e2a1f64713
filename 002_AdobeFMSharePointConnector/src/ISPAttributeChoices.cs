/*
 * Typed collection of attribute choices; it adds nothing to ISPCollection.
 */
namespace Adobe.FM.SharePoint.Connector
{
    public interface ISPAttributeChoices : ISPCollection
    {
    }
}
