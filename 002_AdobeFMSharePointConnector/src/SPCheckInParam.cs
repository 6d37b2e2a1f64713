/*
 * Holds check-in options with no validation: a comment, whether the cached file is deleted, and a
 * versioning strategy.
 */
namespace Adobe.FM.SharePoint.Connector
{
    using System.Security;

    internal class SPCheckInParam : ISPCheckInParam
    {
        /// <summary>
        /// Starts as true in the constructor, so the cached file is deleted unless a caller clears
        /// the flag.
        /// </summary>
        private bool m_bDeleteCacheFile;
        private string m_strCheckinComment;
        /// <summary>
        /// Never set by the constructor, so it holds the enum's zero value until a caller assigns
        /// one.
        /// </summary>
        private SP_VERSIONING_STRATEGY m_kVersioning_Strategy;

        public SPCheckInParam()
        {
            // Starts as an empty string rather than null, so readers can use the comment without a
            // null check.
            this.m_strCheckinComment = string.Empty;
            this.m_bDeleteCacheFile = true;
        }

        public string Comment
        {
            get
            {
                return this.m_strCheckinComment;
            }
            set
            {
                this.m_strCheckinComment = value;
            }
        }

        public bool DeleteCache
        {
            get
            {
                return this.m_bDeleteCacheFile;
            }
            set
            {
                this.m_bDeleteCacheFile = value;
            }
        }

        public SP_VERSIONING_STRATEGY Versioning_Strategy
        {
            get
            {
                return this.m_kVersioning_Strategy;
            }
            set
            {
                this.m_kVersioning_Strategy = value;
            }
        }
    }
}
