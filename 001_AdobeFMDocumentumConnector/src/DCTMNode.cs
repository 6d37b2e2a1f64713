/*
 * Tree node that pairs a repository object with its component's relative file path and with two
 * separate node collections, children and references. All four properties are plain pass-throughs,
 * and the empty constructor leaves every one null. Code walking the tree must therefore null-check
 * Children and References before iterating.
 */
namespace Adobe.FM.Documentum.Connector
{
    class DCTMNode :IDCTMNode
    {
        #region Private Members
        private string m_strComponentRelativeFilePath;
        private IDCTMObject m_objDCTMObject;
        private IDCTMNodes m_objChildrenNodes;
        private IDCTMNodes m_objReferenceNodes;
        #endregion Private Members

        public DCTMNode()
        {
        }

        public string ComponentRelativeFilePath
        {
            get { return m_strComponentRelativeFilePath; }
            set { m_strComponentRelativeFilePath = value; }
        }

        public IDCTMObject DCTMObject
        {
            get { return m_objDCTMObject; }
            set { m_objDCTMObject = value; }
        }

        public IDCTMNodes Children
        {
            get { return m_objChildrenNodes; }
            set { m_objChildrenNodes = value; }
        }

        public IDCTMNodes References
        {
            get { return m_objReferenceNodes; }
            set { m_objReferenceNodes = value; }
        }
    }
}
