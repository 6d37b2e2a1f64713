/*
 * Expression value holding a DCTM_DATE enum value rather than a date string.
 */
namespace Adobe.FM.Documentum.Connector
{
  public interface IDCTMRelativeDateExpressionValue : IDCTMExpressionValue
  {
    DCTM_DATE Date { get; }
  }
}
