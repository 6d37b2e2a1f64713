/*
 * Stores search expression values on the shared collection base; the untyped interface members
 * cast each value on the way in and out, and the base does the storing and counting.
 */
namespace Adobe.FM.Documentum.Connector
{
    class DCTMExpressionValues : DCTMCollection, IDCTMExpressionValues
    {
        #region Contstructor
        /// <summary>
        /// Constructor
        /// </summary>
        public DCTMExpressionValues() : base()
        {
        }
        #endregion

        #region IDCTMCollection Members
        void IDCTMCollection.Add(object objIDCTMExpressionValue)
        {
            Add((IDCTMExpressionValue)objIDCTMExpressionValue);
        }

        object IDCTMCollection.Get(int nIndex)
        {
            // An index at or past the end gives null, not an error.
            if (nIndex >= Count)
            {
                return null;
            }
            return (IDCTMExpressionValue)Get(nIndex);
        }
        #endregion
    }
}
