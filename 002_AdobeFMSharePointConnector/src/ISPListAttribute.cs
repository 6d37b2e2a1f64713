/*
 * Describes one list field: its internal and display names, a Title value, field type, read-only
 * flag and choices.
 */
namespace Adobe.FM.SharePoint.Connector
{
    public interface ISPListAttribute
    {
        string Name { get; }
        string DisplayName { get; }
        SP_OBJECT_ATTRIBUTE Title { get; }
        SP_LIST_FIELD_TYPE Type { get; }
        bool ReadOnly { get; }
        ISPAttributeChoices AttributeChoices { get; }
    }
}
