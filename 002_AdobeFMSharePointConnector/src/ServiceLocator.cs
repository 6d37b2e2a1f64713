/*
 * Keeps one shared object per registered type in a static dictionary: the static constructor fills
 * it with the built-in factories and gateways, Register stores or replaces an entry, and Resolve
 * looks one up by the exact type argument.
 */
namespace Adobe.FM.SharePoint.Connector
{
    using Adobe.FM.SharePoint.Connector.Gateway;
    using Adobe.FM.SharePoint.Connector.ListsService;
    using Adobe.FM.SharePoint.Connector.Service;
    using Adobe.FM.SharePoint.Connector.SiteDataService;
    using Adobe.FM.SharePoint.Connector.UserGroupService;
    using Adobe.FM.SharePoint.Connector.VersionsService;
    using Adobe.FM.SharePoint.Connector.WebsService;
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Hands out the gateways and the service client factories. The part registers its own
    /// implementations on first use; Register replaces one.
    /// </summary>
    public static class ServiceLocator
    {
        /// <summary>
        /// Keyed by typeof(T) exactly, so a service registered under a concrete class is not found
        /// when resolved by its interface, and the reverse.
        /// </summary>
        private static readonly Dictionary<Type, object> m_dicServices = new Dictionary<Type, object>();

        /// <summary>
        /// Runs once, before the body of the first outside Register or Resolve call, so any
        /// caller's Register lands after these eleven defaults and overrides them.
        /// </summary>
        static ServiceLocator()
        {
            Register<ISharePointServiceClientFactory<WebsSoapClient, WebsSoap>>(new SharePointWebsServiceClientFactory());
            Register<ISharePointServiceClientFactory<SiteDataSoapClient, SiteDataSoap>>(new SharePointSiteDataServiceClientFactory());
            Register<ISharePointServiceClientFactory<ListsSoapClient, ListsSoap>>(new SharePointListsServiceClientFactory());
            Register<ISharePointServiceClientFactory<VersionsSoapClient, VersionsSoap>>(new SharePointVersionsServiceClientFactory());
            Register<ISharePointServiceClientFactory<UserGroupSoapClient, UserGroupSoap>>(new SharePointUserGroupServiceClientFactory());
            Register<ISharePointWebsServiceGateway>(new SharePointWebsServiceGateway());
            Register<ISharePointPeopleServiceGateway>(new SharePointPeopleServiceGateway());
            Register<ISharePointSiteDataServiceGateway>(new SharePointSiteDataServiceGateway());
            Register<ISharePointListsServiceGateway>(new SharePointListsServiceGateway());
            Register<ISharePointVersionsServiceGateway>(new SharePointVersionsServiceGateway());
            Register<ISharePointUserGroupServiceGateway>(new SharePointUserGroupServiceGateway());
        }

        public static void Register<T>(T service) where T : class
        {
            lock (m_dicServices)
            {
                // Assigning through the indexer overwrites an existing entry, so the last
                // registration wins; a null service is stored and later resolves to null.
                m_dicServices[typeof(T)] = service;
            }
        }

        public static T Resolve<T>() where T : class
        {
            // Register and Resolve lock the same dictionary, so a lookup never sees it mid-update.
            lock (m_dicServices)
            {
                object service;
                if (!m_dicServices.TryGetValue(typeof(T), out service))
                {
                    // An unregistered type fails here with its full name rather than returning
                    // null.
                    throw new InvalidOperationException("No service registered for " + typeof(T).FullName);
                }

                return (T)service;
            }
        }
    }
}
