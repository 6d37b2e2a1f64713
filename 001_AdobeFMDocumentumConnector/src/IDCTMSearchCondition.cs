/*
 * Wraps a single DCTM_SEARCH_CONDITION value for property search expressions.
 */
namespace Adobe.FM.Documentum.Connector
{
  public interface IDCTMSearchCondition
  {
    DCTM_SEARCH_CONDITION SearchCondition { get; }
  }
}
