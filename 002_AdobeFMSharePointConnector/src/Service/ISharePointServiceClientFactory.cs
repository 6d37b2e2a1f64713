/*
 * Contract for building a WCF SOAP client of type TSoapClient from a site url and a credential.
 */
namespace Adobe.FM.SharePoint.Connector.Service
{
    using System.Net;
    using System.ServiceModel;

    public interface ISharePointServiceClientFactory<TSoapClient, TChannel>
        where TSoapClient : ClientBase<TChannel>
        where TChannel : class
    {
        TSoapClient CreateInstance(string siteUrl, NetworkCredential credential);
    }
}
