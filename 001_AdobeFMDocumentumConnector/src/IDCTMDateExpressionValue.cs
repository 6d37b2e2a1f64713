/*
 * Expression value holding one date as a string, made by CreateDateExpressionValue.
 */
using System;

namespace Adobe.FM.Documentum.Connector
{
  public interface IDCTMDateExpressionValue : IDCTMExpressionValue
  {
    String Date { get; }
  }
}
