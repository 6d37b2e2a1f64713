namespace Adobe.FM.SharePoint.Connector
{
    /// <summary>
    /// Behaviour customization pertaining to a repository
    /// </summary>
    internal class SPRepositoryPreference : ISPRepositoryPreference
    {
        public SPRepositoryPreference()
        {
            this.ShowSites = true;
            this.ShowLists = true;
            this.LibraryChildrenFetchCount = 100;
            this.VersionExistingObjectOnUpload = true;
            this.VersionStrategyForExistingObjectOnUpload = SP_VERSIONING_STRATEGY.NEXT_MINOR;
        }

        public string RepositoryLocation { get; set; }
        public bool VersionExistingObjectOnUpload { get; set; }
        public SP_VERSIONING_STRATEGY VersionStrategyForExistingObjectOnUpload { get; set; }
        public bool DitaExchangeConnection { get; set; }
        public bool LoggingEnable { get; set; }
        public bool ShowSites { get; set; }
        public bool ShowLists { get; set; }
        public int LibraryChildrenFetchCount { get; set; }

        /// <summary>
        /// Number of attributes known to the connector; a column it does not know is numbered after them.
        /// </summary>
        public static int GetCustAttrCount()
        {
            return (int)SP_OBJECT_ATTRIBUTE.CUSTOM_ATTR + SPConstants.CustAttributeDict.Count;
        }
    }
}
