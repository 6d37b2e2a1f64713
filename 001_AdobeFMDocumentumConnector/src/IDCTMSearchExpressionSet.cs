/*
 * Groups IDCTMSearchExpressions under one operator, and is itself an IDCTMSearchExpression, so a
 * set can sit inside another set.
 */
namespace Adobe.FM.Documentum.Connector
{
  public interface IDCTMSearchExpressionSet : IDCTMSearchExpression
  {
    DCTM_SEARCH_EXPRESSION_SET_OPERATOR  Operator { get; set; }
    IDCTMSearchExpressions               Expressions { get; }
  }
}
