/*
 * Holds two deletion settings: one for versions and one for virtual documents. Both are plain
 * read/write values with no validation. No constructor assigns them, so each starts at its enum's
 * default value until set.
 */
namespace Adobe.FM.Documentum.Connector
{
    /// <summary>
    /// This class implements Interface(IDCTMDeleteParam)
    /// </summary>
    internal class DCTMDeleteParam : IDCTMDeleteParam
    {
        private DCTM_VERSION_DELETION_STRATEGY m_kVersion_Deletion_Strategy;
        private DCTM_VIRTUAL_DOCUMENT_DELETION_STRATEGY m_kVirtual_Document_Deletion_Strategy;

        public DCTM_VERSION_DELETION_STRATEGY Version_Deletion_Strategy
        {
            get
            {
                return m_kVersion_Deletion_Strategy;
            }
            set
            {
                m_kVersion_Deletion_Strategy = value;                
            }
        }

        public DCTM_VIRTUAL_DOCUMENT_DELETION_STRATEGY Virtual_Document_Deletion_Strategy
        {
            get
            {
                return m_kVirtual_Document_Deletion_Strategy;
            }
            set
            {
                m_kVirtual_Document_Deletion_Strategy = value;
            }
        }
    }   
}
