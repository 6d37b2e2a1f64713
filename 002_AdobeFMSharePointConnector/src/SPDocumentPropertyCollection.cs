namespace Adobe.FM.SharePoint.Connector
{
    using System.Collections.Generic;

    /// <summary>
    /// Properties sent with a document put (meta_info); the connector sends none
    /// </summary>
    internal class SPDocumentPropertyCollection : Dictionary<string, string>
    {
    }
}
