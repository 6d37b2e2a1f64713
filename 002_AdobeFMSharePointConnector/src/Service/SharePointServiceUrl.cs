/*
 * Joins a site url and a service path with exactly one slash: "site/" and "/Lists.asmx" give
 * "site/Lists.asmx".
 */
namespace Adobe.FM.SharePoint.Connector.Service
{
    using System.ServiceModel;

    public static class SharePointServiceUrl
    {
        public static EndpointAddress GetServiceEndPointAddress(string siteUrl, string servicePath)
        {
            return new EndpointAddress(siteUrl.TrimEnd('/') + "/" + servicePath.TrimStart('/'));
        }
    }
}
