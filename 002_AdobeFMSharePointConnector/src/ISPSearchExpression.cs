/*
 * Marker interface with no members, used as the common base for property, full-text and set
 * expressions.
 */
namespace Adobe.FM.SharePoint.Connector
{
    public interface ISPSearchExpression
    {
    }
}
