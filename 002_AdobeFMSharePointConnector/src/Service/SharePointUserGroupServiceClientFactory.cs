/*
 * Creates the user-group SOAP client for a site. The endpoint is the site URL joined with the
 * usergroup.asmx service path, and the binding is built from that endpoint.
 */
namespace Adobe.FM.SharePoint.Connector.Service
{
    using Adobe.FM.SharePoint.Connector.UserGroupService;
    using System.CodeDom.Compiler;
    using System.Net;
    using System.ServiceModel;

    internal class SharePointUserGroupServiceClientFactory : ISharePointServiceClientFactory<UserGroupSoapClient, UserGroupSoap>
    {
        public UserGroupSoapClient CreateInstance(string siteUrl, NetworkCredential credential)
        {
            // Credentials are not set here. SharePointServiceClientFactory adds them after calling
            // this method.
            var endpointAddress = SharePointServiceUrl.GetServiceEndPointAddress(siteUrl, "_vti_bin/usergroup.asmx");
            var binding = SharePointServiceBindingFactory.CreateInstance(endpointAddress);
            return new UserGroupSoapClient(binding, endpointAddress);
        }

    }
    
}
