/*
 * Carries a single settable Name.
 */
namespace Adobe.FM.SharePoint.Connector
{
    internal class SPObjectParam : ISPObjectParam
    {
        public string Name { get; set; }
    }
}
