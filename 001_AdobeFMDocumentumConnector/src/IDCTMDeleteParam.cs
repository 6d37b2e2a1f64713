/*
 * Holds the version and virtual-document deletion strategies passed to IDCTMObject.Delete;
 * instances come from IDCTMUtils.CreateDeleteParam.
 */
namespace Adobe.FM.Documentum.Connector
{
  public interface IDCTMDeleteParam
  {
    DCTM_VERSION_DELETION_STRATEGY          Version_Deletion_Strategy { get; set; }
    DCTM_VIRTUAL_DOCUMENT_DELETION_STRATEGY Virtual_Document_Deletion_Strategy { get; set; }
  }
}
