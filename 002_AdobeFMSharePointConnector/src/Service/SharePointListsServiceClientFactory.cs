/*
 * Builds a Lists web service client for a site by appending the Lists.asmx service path to the
 * site url and pairing that address with the binding from SharePointServiceBindingFactory.
 */
namespace Adobe.FM.SharePoint.Connector.Service
{
    using Adobe.FM.SharePoint.Connector.ListsService;
    using System.Net;

    internal class SharePointListsServiceClientFactory : ISharePointServiceClientFactory<ListsSoapClient, ListsSoap>
    {
        public ListsSoapClient CreateInstance(string siteUrl, NetworkCredential credential)
        {
            var endpointAddress = SharePointServiceUrl.GetServiceEndPointAddress(siteUrl, "_vti_bin/Lists.asmx");
            var binding = SharePointServiceBindingFactory.CreateInstance(endpointAddress);
            return new ListsSoapClient(binding, endpointAddress);
        }
    }
}
