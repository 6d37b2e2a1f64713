/*
 * Declares one gateway interface per SharePoint web service. Every method takes the service URL
 * and a NetworkCredential first, then that operation's own arguments. Results come back as raw
 * XmlNode trees, booleans, or uint status codes with out parameters, and interpreting them is left
 * to the caller. XML arguments are passed as plain strings rather than XML elements.
 */
namespace Adobe.FM.SharePoint.Connector.Gateway
{
    using Adobe.FM.SharePoint.Connector.SiteDataService;
    using System.Net;
    using System.Xml;

    public interface ISharePointWebsServiceGateway
    {
        XmlNode GetWebCollection(string url, NetworkCredential credential);
    }

    /// <summary>
    /// Has no members, so it only gives the People service a type that an implementation can be
    /// registered under.
    /// </summary>
    public interface ISharePointPeopleServiceGateway
    {
    }

    public interface ISharePointSiteDataServiceGateway
    {
        /// <summary>
        /// One call returns the service's uint status and fills all seven out values together.
        /// </summary>
        uint GetWeb(string url, NetworkCredential credential, out _sWebMetadata sWebMetadata, out _sWebWithTime[] vWebs, out _sListWithTime[] vLists, out _sFPUrl[] vFPUrls, out string strRoles, out ArrayOfString vRolesUsers, out ArrayOfString vRolesGroups);
        uint GetListCollection(string url, NetworkCredential credential, out _sList[] vLists);
        uint GetList(string url, NetworkCredential credential, string strListName, out _sListMetadata sListMetadata, out _sProperty[] vProperties);
        uint GetSiteAndWeb(string url, NetworkCredential credential, string strUrl, out string strSite, out string strWeb);
    }

    public interface ISharePointListsServiceGateway
    {
        /// <summary>
        /// query, viewFields and queryOptions are XML text, not elements, and rowLimit is a string
        /// rather than a number.
        /// </summary>
        XmlNode GetListItems(string url, NetworkCredential credential, string listName, string viewName, string query, string viewFields, string rowLimit, string queryOptions, string webId);
        XmlNode GetList(string url, NetworkCredential credential, string listName);
        XmlNode GetListAndView(string url, NetworkCredential credential, string listName, string viewName);
        /// <summary>
        /// The property and the three field arguments are XML text; listVersion is passed through
        /// as given.
        /// </summary>
        XmlNode UpdateList(string url, NetworkCredential credential, string listName, string listProperties, string newFields, string updateFields, string deleteFields, string listVersion);
        XmlNode UpdateListItems(string url, NetworkCredential credential, string listName, string updates);
        /// <summary>
        /// Check-out, check-in and undo report only a bool, with no XML result to inspect.
        /// </summary>
        bool CheckOutFile(string url, NetworkCredential credential, string pageUrl, string checkoutToLocal, string lastmodified);
        bool CheckInFile(string url, NetworkCredential credential, string pageUrl, string comment, string checkinType);
        bool UndoCheckOut(string url, NetworkCredential credential, string pageUrl);
    }

    public interface ISharePointVersionsServiceGateway
    {
        /// <summary>
        /// fileName identifies the file whose version history is read or deleted.
        /// </summary>
        XmlNode GetVersions(string url, NetworkCredential credential, string fileName);
        XmlNode DeleteAllVersions(string url, NetworkCredential credential, string fileName);
        XmlNode DeleteVersion(string url, NetworkCredential credential, string fileName, string fileVersion);
    }

    public interface ISharePointUserGroupServiceGateway
    {
        XmlNode GetUserCollectionFromSite(string url, NetworkCredential credential);
    }
}
