/*
 * Search expression holding a single string, made by CreateFullTextSearchExpression in IDCTMUtils.
 */
using System;

namespace Adobe.FM.Documentum.Connector
{
  public interface IDCTMFullTextSearchExpression : IDCTMSearchExpression
  {
    String AttributeValue { get; }
  }
}
