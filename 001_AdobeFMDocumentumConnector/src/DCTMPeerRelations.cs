using System.Collections;

namespace Adobe.FM.Documentum.Connector
{
    /// <summary>
    /// This class implements IDCTMPeerRelations
    /// </summary>
    internal class DCTMPeerRelations : DCTMCollection
    {
        /// <summary>
        /// Null Constructor
        /// </summary>
        public DCTMPeerRelations() : base() { }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="aObjList">List of IDCTMPeerRelation</param>
        public DCTMPeerRelations(ArrayList aObjList) : base(aObjList) { }        
    }
}
