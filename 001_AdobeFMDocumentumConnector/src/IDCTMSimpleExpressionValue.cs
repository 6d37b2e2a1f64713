/*
 * Expression value holding one string, made by CreateSimpleExpressionValue.
 */
using System;

namespace Adobe.FM.Documentum.Connector
{
  public interface IDCTMSimpleExpressionValue : IDCTMExpressionValue
  {
    String Value { get; }
  }
}
