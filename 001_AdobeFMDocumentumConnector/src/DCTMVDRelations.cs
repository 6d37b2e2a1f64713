using System.Collections;

namespace Adobe.FM.Documentum.Connector
{
    /// <summary>
    /// This class implements IDCTMVDRelations
    /// </summary>
    internal class DCTMVDRelations : DCTMCollection
    {
        /// <summary>
        /// Null Constructor
        /// </summary>
        public DCTMVDRelations() : base() { }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="aObjList">List of IDCTMVDRelation</param>
        public DCTMVDRelations(ArrayList aObjList) : base(aObjList) { }        
    }
}
