/*
 * Search expression combining an attribute, a condition and a value, matching the three arguments
 * of CreatePropertySearchExpression.
 */
using System;

namespace Adobe.FM.Documentum.Connector
{
  public interface IDCTMPropertySearchExpression : IDCTMSearchExpression
  {
    IDCTMAttribute        Attribute { get; }
    IDCTMSearchCondition  SearchCondition { get; }
    IDCTMExpressionValue  AttributeValue { get; }
  }
}
