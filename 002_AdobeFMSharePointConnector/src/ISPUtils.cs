/*
 * Factory for the parameter, search, collection and preference objects that the other interfaces
 * take. A search is built from the bottom up: CreateSimpleExpressionValue feeds
 * CreatePropertySearchExpression, full-text terms come from CreateFullTextSearchExpression,
 * CreateSearchExpressions gathers the terms, CreateSearchExpressionSet wraps them, and the set
 * becomes RootExpression on the result of CreateSearchParam.
 */
namespace Adobe.FM.SharePoint.Connector
{
    public interface ISPUtils
    {
        ISPSearchParam CreateSearchParam();
        ISPObjectParam CreateObjectParam(SP_OBJECT_TYPE spObjectType);
        ISPCheckInParam CreateCheckInParam();
        ISPCheckOutParam CreateCheckOutParam();
        ISPDeleteParam CreateDeleteParam();
        ISPSearchExpressions CreateSearchExpressions();
        ISPUploadParam CreateUploadParam();
        ISPDownloadParam CreateDownloadParam();
        ISPSearchExpressionSet CreateSearchExpressionSet(ISPSearchExpressions SPSearchExpressions);
        ISPPropertySearchExpression CreatePropertySearchExpression(ISPListAttribute SPAttribute, ISPSearchCondition SPSearchCondition, ISPSimpleExpressionValue SPExpressionValue);
        ISPSimpleExpressionValue CreateSimpleExpressionValue(string strVal);
        ISPFullTextSearchExpression CreateFullTextSearchExpression(string strVal);
        ISPCollection CreateSPCollection();
        ISPAttributeValuePairs CreateAttributeValuePairs();
        ISPRepositoryPreference CreateRepositoryPreference();
        ISPAttributeValuePair CreateAttributeValuePair(ISPAttribute spAtt, string objVal);
    }
}
