/*
 * Carries the options of a delete request; a new instance removes all versions and leaves
 * DeleteDependents false.
 */
namespace Adobe.FM.SharePoint.Connector
{
    internal class SPDeleteParam : ISPDeleteParam
    {
        public SPDeleteParam()
        {
            this.Version_Deletion_Strategy = SP_VERSION_DELETION_STRATEGY.ALL_VERSIONS;
        }

        public bool DeleteDependents { get; set; }
        public SP_VERSION_DELETION_STRATEGY Version_Deletion_Strategy { get; set; }
    }
}
