/*
 * Declares marker interfaces with no members of their own: the collection kinds all inherit
 * IDCTMCollection and differ only by type, while the expression and value interfaces give search
 * terms their own types.
 */
namespace Adobe.FM.Documentum.Connector
{
  public interface IDCTMObjects : IDCTMCollection { }
  public interface IDCTMTypes : IDCTMCollection { }
  public interface IDCTMAttributes : IDCTMCollection { }
  public interface IDCTMNodes : IDCTMCollection { }
  public interface IDCTMComponents : IDCTMCollection { }
  public interface IDCTMSearchConditions : IDCTMCollection { }
  public interface IDCTMObjectFormats : IDCTMCollection { }
  public interface IDCTMSearchExpressions : IDCTMCollection { }
  public interface IDCTMAttributeValuePairs : IDCTMCollection { }
  public interface IDCTMExpressionValues : IDCTMCollection { }

  public interface IDCTMSearchExpression { }
  public interface IDCTMExpressionValue { }
  /// <summary>
  /// Is both an expression value and a collection, so a list of simple values can be passed
  /// wherever a single expression value is accepted.
  /// </summary>
  public interface IDCTMSimpleExpressionValueList : IDCTMExpressionValue, IDCTMCollection { }
  public interface IDCTMVDMObject : IDCTMObject { }
}
