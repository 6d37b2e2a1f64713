/*
 * Expression value holding From and To strings, made by CreateRangeExpressionValue.
 */
using System;

namespace Adobe.FM.Documentum.Connector
{
  public interface IDCTMRangeExpressionValue : IDCTMExpressionValue
  {
    String From { get; }
    String To { get; }
  }
}
