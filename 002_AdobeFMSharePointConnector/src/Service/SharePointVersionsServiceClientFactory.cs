/*
 * Creates the versions SOAP client for a site. The endpoint is the site URL joined with
 * Versions.asmx, the binding is built from that endpoint, and credentials are added by the calling
 * factory.
 */
namespace Adobe.FM.SharePoint.Connector.Service
{
    using Adobe.FM.SharePoint.Connector.VersionsService;
    using System.CodeDom.Compiler;
    using System.Net;
    using System.ServiceModel;

    internal class SharePointVersionsServiceClientFactory : ISharePointServiceClientFactory<VersionsSoapClient, VersionsSoap>
    {
        public VersionsSoapClient CreateInstance(string siteUrl, NetworkCredential credential)
        {
            var endpointAddress = SharePointServiceUrl.GetServiceEndPointAddress(siteUrl, "_vti_bin/Versions.asmx");
            var binding = SharePointServiceBindingFactory.CreateInstance(endpointAddress);
            return new VersionsSoapClient(binding, endpointAddress);
        }
    }
}
