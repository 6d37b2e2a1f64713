/*
 * Factory for the parameter and value objects that IDCTMRepository and IDCTMObject methods accept.
 * A search is built bottom-up: expression values first, then property or full-text expressions,
 * then a list from CreateSearchExpressions. That list is wrapped by CreateSearchExpressionSet and
 * assigned as the RootExpression of a param from CreateSearchParam.
 */
using System;

namespace Adobe.FM.Documentum.Connector
{
  public interface IDCTMUtils
  {
    IDCTMSearchParam                CreateSearchParam();
    IDCTMDeleteParam                CreateDeleteParam();
    IDCTMCheckInParam	              CreateCheckInParam();
    IDCTMCheckoutParam	            CreateCheckOutParam();
    IDCTMObjects                    CreateDCTMObjects();
    IDCTMCollection                 CreateDCTMCollection();

    IDCTMSearchScope                        CreateSearchScope();
    IDCTMSearchExpressions                  CreateSearchExpressions();
    /// <summary>
    /// Takes as its argument the list returned by CreateSearchExpressions, so that list must exist
    /// before the set is created.
    /// </summary>
    IDCTMSearchExpressionSet                CreateSearchExpressionSet(IDCTMSearchExpressions dctmSearchExpressions);
    IDCTMFullTextSearchExpression           CreateFullTextSearchExpression(String strVal);
    /// <summary>
    /// The three arguments match the Attribute, SearchCondition and AttributeValue getters of the
    /// returned expression; each of the four value factories that follow returns a type derived
    /// from IDCTMExpressionValue.
    /// </summary>
    IDCTMPropertySearchExpression           CreatePropertySearchExpression(IDCTMAttribute dctmAttr, 
                                                                           IDCTMSearchCondition condition,
                                                                           IDCTMExpressionValue dctmExpressionValue);
    IDCTMDateExpressionValue                CreateDateExpressionValue(string strDate);
    IDCTMRelativeDateExpressionValue        CreateRelativeDateExpressionValue(DCTM_DATE kDate);
    IDCTMRangeExpressionValue               CreateRangeExpressionValue(String strFrom, String strTo);
    IDCTMSimpleExpressionValue              CreateSimpleExpressionValue(String strValue); 
    IDCTMSimpleExpressionValueList          CreateSimpleExpressionValueList();
    IDCTMRepositoryPreference               CreateRepositoryPreference();
    /// <summary>
    /// The list from CreateAttributeValuePairs is the type that IDCTMObject.UpdateAttributes
    /// accepts.
    /// </summary>
    IDCTMAttributeValuePair                 CreateAttributeValuePair(IDCTMAttribute dctmAtt, 
                                                                     Object objVal);
    IDCTMAttributeValuePairs                CreateAttributeValuePairs();
    /// <summary>
    /// Builds the IDCTMComponent passed to IDCTMRepository.Upload or IDCTMObject.Update; its
    /// arguments correspond by name to the component's properties, which all stay settable
    /// afterwards.
    /// </summary>
    IDCTMComponent                          CreateDCTMComponent(bool bComponentIsFolder,                                 
                                                                String strComponentAbsoluteLocalPath,
                                                                String strRelativeFilePath,
                                                                String strFormat,
                                                                String strAlternateFilePathm,
                                                                bool isLegacyComponent);
    IDCTMComponents                         CreateDCTMComponents();
  }
}
