/*
 * Holds search settings with no checks: the root expression set, a result count, and a
 * more-results flag.
 */
namespace Adobe.FM.SharePoint.Connector
{
    internal class SPSearchParam : ISPSearchParam
    {
        /// <summary>
        /// False until set.
        /// </summary>
        private bool m_bMoreResult;
        /// <summary>
        /// Zero until set, with no range check on assigned values.
        /// </summary>
        private int m_nMResultSetCount;
        /// <summary>
        /// Root of the search expression tree. It stays null until a caller assigns it.
        /// </summary>
        private ISPSearchExpressionSet m_objRootExpression;

        public ISPSearchExpressionSet RootExpression
        {
            get
            {
                return this.m_objRootExpression;
            }
            set
            {
                this.m_objRootExpression = value;
            }
        }

        public int ResultSetCount
        {
            get
            {
                return this.m_nMResultSetCount;
            }
            set
            {
                this.m_nMResultSetCount = value;
            }
        }

        public bool MoreResult
        {
            get
            {
                return this.m_bMoreResult;
            }
            set
            {
                this.m_bMoreResult = value;
            }
        }
    }
}
