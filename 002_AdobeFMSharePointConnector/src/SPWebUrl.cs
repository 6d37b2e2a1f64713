namespace Adobe.FM.SharePoint.Connector
{
    /// <summary>
    /// An absolute url split into the web that holds it and the path below that web
    /// </summary>
    public class SPWebUrl
    {
        public string SiteUrl;
        public string FileUrl;
    }
}
