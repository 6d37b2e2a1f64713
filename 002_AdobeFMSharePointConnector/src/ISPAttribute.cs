/*
 * Read-only description of one attribute: its identifier, labels, type, editing flags, and a
 * collection of allowed choices.
 */
namespace Adobe.FM.SharePoint.Connector
{
    public interface ISPAttribute
    {
        SP_OBJECT_ATTRIBUTE Name { get; }
        string Label { get; }
        string DisplayName { get; }
        SP_OBJECT_ATTRIBUTE_TYPE Type { get; }
        bool IsReadOnly { get; }
        bool IsMultiLine { get; }
        bool IsMultiChoice { get; }
        ISPAttributeChoices AttributeChoices { get; }
    }
}
