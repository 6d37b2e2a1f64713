/*
 * Creation options for a new repository object, consisting only of a name.
 */
namespace Adobe.FM.SharePoint.Connector
{
    public interface ISPObjectParam
    {
        string Name { get; set; }
    }
}
