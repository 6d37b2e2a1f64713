/*
 * Builds a SiteData web service client for a site by appending the SiteData.asmx service path to
 * the site url and pairing that address with the binding from SharePointServiceBindingFactory.
 */
namespace Adobe.FM.SharePoint.Connector.Service
{
    using Adobe.FM.SharePoint.Connector.SiteDataService;
    using System.Net;

    internal class SharePointSiteDataServiceClientFactory : ISharePointServiceClientFactory<SiteDataSoapClient, SiteDataSoap>
    {
        public SiteDataSoapClient CreateInstance(string siteUrl, NetworkCredential credential)
        {
            var endpointAddress = SharePointServiceUrl.GetServiceEndPointAddress(siteUrl, "_vti_bin/SiteData.asmx");
            var binding = SharePointServiceBindingFactory.CreateInstance(endpointAddress);
            return new SiteDataSoapClient(binding, endpointAddress);
        }
    }
}
