/*
 * Pairs one attribute with its value, held as a string.
 */
namespace Adobe.FM.SharePoint.Connector
{
    public interface ISPAttributeValuePair
    {
        ISPAttribute Attribute { get; }
        string Value { get; }
    }
}
