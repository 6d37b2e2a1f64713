/*
 * Builds a WCF SOAP client for a SharePoint site. A per-contract factory is resolved from
 * ServiceLocator to create it, then Windows and user-name credentials are attached.
 */
namespace Adobe.FM.SharePoint.Connector.Service
{
    using System.CodeDom.Compiler;
    using System.Net;
    using System.Security.Principal;
    using System.ServiceModel;
    using System.Web.Services.Protocols;

    public static class SharePointServiceClientFactory
    {
        public static TSoapClient CreateInstance<TSoapClient, TChannel>(string siteUrl, NetworkCredential credential)
            where TSoapClient : ClientBase<TChannel>
            where TChannel : class
        {
            var client = ServiceLocator.Resolve<ISharePointServiceClientFactory<TSoapClient, TChannel>>().CreateInstance(siteUrl, credential);
            // The same credential object is used for Windows authentication. A null credential
            // throws here.
            client.ClientCredentials.Windows.ClientCredential = credential;
            // Impersonation level lets the server act as the user on that host, not beyond it.
            client.ClientCredentials.Windows.AllowedImpersonationLevel = TokenImpersonationLevel.Impersonation;
            // Mono's HTTP transport answers every authentication challenge with the user name credential.
            client.ClientCredentials.UserName.UserName = string.IsNullOrEmpty(credential.Domain) ? credential.UserName : credential.Domain + "\\" + credential.UserName;
            client.ClientCredentials.UserName.Password = credential.Password;

            return client;
        }
    }
}
