/*
 * Builds a Webs web service client for a site by appending the Webs.asmx service path to the site
 * url and pairing that address with the binding from SharePointServiceBindingFactory.
 */
namespace Adobe.FM.SharePoint.Connector.Service
{
    using Adobe.FM.SharePoint.Connector.WebsService;
    using System.Net;

    internal class SharePointWebsServiceClientFactory : ISharePointServiceClientFactory<WebsSoapClient, WebsSoap>
    {
        public WebsSoapClient CreateInstance(string siteUrl, NetworkCredential credential)
        {
            var endpointAddress = SharePointServiceUrl.GetServiceEndPointAddress(siteUrl, "_vti_bin/Webs.asmx");
            var binding = SharePointServiceBindingFactory.CreateInstance(endpointAddress);
            return new WebsSoapClient(binding, endpointAddress);
        }
    }
}
