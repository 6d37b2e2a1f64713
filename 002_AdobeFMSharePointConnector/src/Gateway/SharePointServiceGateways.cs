/*
 * Implements the gateway interfaces over WCF clients. Each public method wraps one service
 * operation in a lambda and hands it, together with the URL and credential, to the shared Call
 * helper, which builds a fresh client for that single call. Strings that carry XML are parsed into
 * elements by ToElement inside the lambda, before the client is invoked. Methods with out
 * parameters collect the values in locals and assign their own out parameters after Call returns.
 * No state is kept between calls.
 */
namespace Adobe.FM.SharePoint.Connector.Gateway
{
    using Adobe.FM.SharePoint.Connector.ListsService;
    using Adobe.FM.SharePoint.Connector.Service;
    using Adobe.FM.SharePoint.Connector.SiteDataService;
    using Adobe.FM.SharePoint.Connector.UserGroupService;
    using Adobe.FM.SharePoint.Connector.VersionsService;
    using Adobe.FM.SharePoint.Connector.WebsService;
    using System;
    using System.Net;
    using System.ServiceModel;
    using System.ServiceModel.Channels;
    using System.Web.Services.Protocols;
    using System.Xml;

    /// <summary>
    /// Opens a client of the service for one call and closes it again. A SOAP fault comes back
    /// as a SoapException whose Detail holds the fault's detail, as the callers expect.
    /// </summary>
    internal abstract class SharePointServiceGateway
    {
        /// <summary>
        /// TClient must be a ClientBase over TChannel so the factory can build it and Close and
        /// Abort are available; TResult is whatever the lambda returns, such as a uint status, a
        /// bool or an XmlNode.
        /// </summary>
        protected static TResult Call<TClient, TChannel, TResult>(string url, NetworkCredential credential, Func<TClient, TResult> call)
            where TClient : ClientBase<TChannel>
            where TChannel : class
        {
            // A new client is created for every call; nothing is pooled or reused between gateway
            // methods.
            TClient client = SharePointServiceClientFactory.CreateInstance<TClient, TChannel>(url, credential);
            try
            {
                TResult result = call(client);
                // Close runs only after the call has succeeded; if Close itself throws, the
                // general catch below aborts the client and rethrows.
                client.Close();
                return result;
            }
            catch (FaultException ex)
            {
                // Abort is used instead of Close because a channel that has faulted cannot be
                // closed normally, and Close on it would throw.
                client.Abort();
                // Callers receive a SoapException carrying the fault's detail instead of a WCF
                // FaultException, and the original fault is kept as the inner exception.
                throw ToSoapException(ex);
            }
            catch
            {
                // Any other failure, such as a communication error, a timeout or a parse error
                // from ToElement, is rethrown unchanged after the client has been aborted.
                client.Abort();
                throw;
            }
        }

        /// <summary>
        /// Parses XML text and returns the root element of a new document, so the text can be
        /// passed as an XmlElement argument; for example "&lt;Query/&gt;" becomes an element named
        /// Query.
        /// </summary>
        protected static XmlElement ToElement(string xml)
        {
            // Null or empty text yields null, and the request bodies leave null members out of the
            // message, so an omitted optional argument is simply not sent.
            if (string.IsNullOrEmpty(xml))
            {
                return null;
            }

            XmlDocument doc = new XmlDocument();
            // Malformed text throws XmlException here; because ToElement runs inside the lambda,
            // Call aborts the client before that exception reaches the caller.
            doc.LoadXml(xml);
            return doc.DocumentElement;
        }

        private static SoapException ToSoapException(FaultException ex)
        {
            XmlDocument doc = new XmlDocument();
            // The wrapper element takes SoapException's own detail name and namespace, so code
            // that looks for the standard detail element finds it.
            XmlElement detail = doc.CreateElement(SoapException.DetailElementName.Name, SoapException.DetailElementName.Namespace);
            // The MessageFault exposes the fault's detail as XML, whether or not the fault had a
            // typed detail.
            MessageFault fault = ex.CreateMessageFault();
            if (fault.HasDetail)
            {
                using (XmlReader reader = fault.GetReaderAtDetailContents())
                {
                    // MoveToContent skips whitespace and similar nodes, and the loop ends at the
                    // first content that is not an element, such as the closing tag around the
                    // detail.
                    while (reader.MoveToContent() == XmlNodeType.Element)
                    {
                        // ReadNode imports a whole element subtree into doc and moves the reader
                        // past it, so each pass copies one child of the fault's detail.
                        detail.AppendChild(doc.ReadNode(reader));
                    }
                }
            }
            else
            {
                // When the fault has no detail, the message text is placed in the detail element
                // so callers that read Detail still get some text.
                detail.InnerText = ex.Message;
            }

            // Raised as a server fault with an empty actor; the FaultException is attached as the
            // inner exception.
            return new SoapException(ex.Message, SoapException.ServerFaultCode, string.Empty, detail, ex);
        }
    }

    internal class SharePointWebsServiceGateway : SharePointServiceGateway, ISharePointWebsServiceGateway
    {
        public XmlNode GetWebCollection(string url, NetworkCredential credential)
        {
            // The service's XML reply is returned unparsed.
            return Call<WebsSoapClient, WebsSoap, XmlNode>(url, credential, client => client.GetWebCollection());
        }
    }

    /// <summary>
    /// Implements an interface with no members, so this gateway offers no calls.
    /// </summary>
    internal class SharePointPeopleServiceGateway : SharePointServiceGateway, ISharePointPeopleServiceGateway
    {
    }

    internal class SharePointSiteDataServiceGateway : SharePointServiceGateway, ISharePointSiteDataServiceGateway
    {
        public uint GetWeb(string url, NetworkCredential credential, out _sWebMetadata sWebMetadata, out _sWebWithTime[] vWebs, out _sListWithTime[] vLists, out _sFPUrl[] vFPUrls, out string strRoles, out ArrayOfString vRolesUsers, out ArrayOfString vRolesGroups)
        {
            // A lambda cannot assign the enclosing method's out parameters, so the values are
            // collected in locals first; they start as null to satisfy definite assignment.
            _sWebMetadata metadata = null;
            _sWebWithTime[] webs = null;
            _sListWithTime[] lists = null;
            _sFPUrl[] fpUrls = null;
            string roles = null;
            ArrayOfString users = null, groups = null;
            uint result = Call<SiteDataSoapClient, SiteDataSoap, uint>(url, credential, client => client.GetWeb(out metadata, out webs, out lists, out fpUrls, out roles, out users, out groups));
            // The out parameters are copied only after Call returns normally; if the call throws,
            // the exception propagates and none of them is used.
            sWebMetadata = metadata;
            vWebs = webs;
            vLists = lists;
            vFPUrls = fpUrls;
            strRoles = roles;
            vRolesUsers = users;
            vRolesGroups = groups;
            return result;
        }

        public uint GetListCollection(string url, NetworkCredential credential, out _sList[] vLists)
        {
            _sList[] lists = null;
            // Follows the same pattern as GetWeb: a local captures the out value and is copied out
            // afterwards.
            uint result = Call<SiteDataSoapClient, SiteDataSoap, uint>(url, credential, client => client.GetListCollection(out lists));
            vLists = lists;
            return result;
        }

        public uint GetList(string url, NetworkCredential credential, string strListName, out _sListMetadata sListMetadata, out _sProperty[] vProperties)
        {
            _sListMetadata metadata = null;
            _sProperty[] properties = null;
            // strListName is captured by the lambda and passed to the service unchanged.
            uint result = Call<SiteDataSoapClient, SiteDataSoap, uint>(url, credential, client => client.GetList(strListName, out metadata, out properties));
            sListMetadata = metadata;
            vProperties = properties;
            return result;
        }

        public uint GetSiteAndWeb(string url, NetworkCredential credential, string strUrl, out string strSite, out string strWeb)
        {
            string site = null, web = null;
            uint result = Call<SiteDataSoapClient, SiteDataSoap, uint>(url, credential, client => client.GetSiteAndWeb(strUrl, out site, out web));
            strSite = site;
            strWeb = web;
            return result;
        }
    }

    internal class SharePointListsServiceGateway : SharePointServiceGateway, ISharePointListsServiceGateway
    {
        public XmlNode GetListItems(string url, NetworkCredential credential, string listName, string viewName, string query, string viewFields, string rowLimit, string queryOptions, string webId)
        {
            // The three XML-text arguments are parsed after the client has been created; an empty
            // query, viewFields or queryOptions becomes null and is left out of the request.
            return Call<ListsSoapClient, ListsSoap, XmlNode>(url, credential, client => client.GetListItems(listName, viewName, ToElement(query), ToElement(viewFields), rowLimit, ToElement(queryOptions), webId));
        }

        public XmlNode GetList(string url, NetworkCredential credential, string listName)
        {
            return Call<ListsSoapClient, ListsSoap, XmlNode>(url, credential, client => client.GetList(listName));
        }

        public XmlNode GetListAndView(string url, NetworkCredential credential, string listName, string viewName)
        {
            return Call<ListsSoapClient, ListsSoap, XmlNode>(url, credential, client => client.GetListAndView(listName, viewName));
        }

        public XmlNode UpdateList(string url, NetworkCredential credential, string listName, string listProperties, string newFields, string updateFields, string deleteFields, string listVersion)
        {
            // Each of the four XML-text arguments is parsed separately, and any one that is null
            // or empty is sent as missing.
            return Call<ListsSoapClient, ListsSoap, XmlNode>(url, credential, client => client.UpdateList(listName, ToElement(listProperties), ToElement(newFields), ToElement(updateFields), ToElement(deleteFields), listVersion));
        }

        public XmlNode UpdateListItems(string url, NetworkCredential credential, string listName, string updates)
        {
            // updates is parsed from XML text; empty text means no updates element is sent.
            return Call<ListsSoapClient, ListsSoap, XmlNode>(url, credential, client => client.UpdateListItems(listName, ToElement(updates)));
        }

        public bool CheckOutFile(string url, NetworkCredential credential, string pageUrl, string checkoutToLocal, string lastmodified)
        {
            // The service's bool is returned as is; a false answer is not turned into an exception
            // here.
            return Call<ListsSoapClient, ListsSoap, bool>(url, credential, client => client.CheckOutFile(pageUrl, checkoutToLocal, lastmodified));
        }

        public bool CheckInFile(string url, NetworkCredential credential, string pageUrl, string comment, string checkinType)
        {
            return Call<ListsSoapClient, ListsSoap, bool>(url, credential, client => client.CheckInFile(pageUrl, comment, checkinType));
        }

        public bool UndoCheckOut(string url, NetworkCredential credential, string pageUrl)
        {
            return Call<ListsSoapClient, ListsSoap, bool>(url, credential, client => client.UndoCheckOut(pageUrl));
        }
    }

    internal class SharePointVersionsServiceGateway : SharePointServiceGateway, ISharePointVersionsServiceGateway
    {
        public XmlNode GetVersions(string url, NetworkCredential credential, string fileName)
        {
            // Returns the version list exactly as the service sends it.
            return Call<VersionsSoapClient, VersionsSoap, XmlNode>(url, credential, client => client.GetVersions(fileName));
        }

        public XmlNode DeleteAllVersions(string url, NetworkCredential credential, string fileName)
        {
            return Call<VersionsSoapClient, VersionsSoap, XmlNode>(url, credential, client => client.DeleteAllVersions(fileName));
        }

        public XmlNode DeleteVersion(string url, NetworkCredential credential, string fileName, string fileVersion)
        {
            return Call<VersionsSoapClient, VersionsSoap, XmlNode>(url, credential, client => client.DeleteVersion(fileName, fileVersion));
        }
    }

    internal class SharePointUserGroupServiceGateway : SharePointServiceGateway, ISharePointUserGroupServiceGateway
    {
        public XmlNode GetUserCollectionFromSite(string url, NetworkCredential credential)
        {
            // Returns the site's user collection as unparsed XML.
            return Call<UserGroupSoapClient, UserGroupSoap, XmlNode>(url, credential, client => client.GetUserCollectionFromSite());
        }
    }
}
