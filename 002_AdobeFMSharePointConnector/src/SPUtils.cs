/*
 * Factory that gives callers new parameter, search-expression, collection and preference objects
 * through interface types only. Every method builds a fresh instance on each call, with no caching
 * or shared state.
 */
namespace Adobe.FM.SharePoint.Connector
{
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.InteropServices;
    using System.Security;
    using System.Web.Services.Protocols;

    /// <summary>
    /// With ClassInterfaceType.None no class interface is generated for COM, so COM callers reach
    /// these methods through the ISPUtils interface.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class SPUtils : ISPUtils
    {
        public ISPSearchParam CreateSearchParam()
        {
            return new SPSearchParam();
        }

        /// <summary>
        /// spObjectType is not used. Every object type gets the same SPObjectParam.
        /// </summary>
        public ISPObjectParam CreateObjectParam(SP_OBJECT_TYPE spObjectType)
        {
            return new SPObjectParam();
        }

        public ISPCheckInParam CreateCheckInParam()
        {
            return new SPCheckInParam();
        }

        public ISPCheckOutParam CreateCheckOutParam()
        {
            return new SPCheckOutParam();
        }

        public ISPDeleteParam CreateDeleteParam()
        {
            return new SPDeleteParam();
        }

        public ISPSearchExpressions CreateSearchExpressions()
        {
            return new SPSearchExpressions();
        }

        public ISPUploadParam CreateUploadParam()
        {
            return new SPUploadParam();
        }

        public ISPDownloadParam CreateDownloadParam()
        {
            return new SPDownloadParam();
        }

        /// <summary>
        /// The given expressions object is handed straight to the new set.
        /// </summary>
        public ISPSearchExpressionSet CreateSearchExpressionSet(ISPSearchExpressions SPSearchExpressions)
        {
            return new SPSearchExpressionSet(SPSearchExpressions);
        }

        /// <summary>
        /// The three arguments go to the expression constructor unchanged. Null checks, if any,
        /// happen there.
        /// </summary>
        public ISPPropertySearchExpression CreatePropertySearchExpression(ISPListAttribute SPAttribute, ISPSearchCondition SPSearchCondition, ISPSimpleExpressionValue SPExpressionValue)
        {
            return new SPPropertySearchExpression(SPAttribute, SPSearchCondition, SPExpressionValue);
        }

        public ISPSimpleExpressionValue CreateSimpleExpressionValue(string strVal)
        {
            return new SPSimpleExpressionValue(strVal);
        }

        public ISPFullTextSearchExpression CreateFullTextSearchExpression(string strVal)
        {
            return new SPFullTextSearchExpression(strVal);
        }

        /// <summary>
        /// Returns the untyped base collection, which accepts any object, unlike the
        /// attribute-specific subclass.
        /// </summary>
        public ISPCollection CreateSPCollection()
        {
            return new SPCollection();
        }

        public ISPAttributeValuePairs CreateAttributeValuePairs()
        {
            return new SPAttributeValuePairs();
        }

        public ISPRepositoryPreference CreateRepositoryPreference()
        {
            return new SPRepositoryPreference();
        }

        /// <summary>
        /// The value is carried as a string, whatever the attribute's type.
        /// </summary>
        public ISPAttributeValuePair CreateAttributeValuePair(ISPAttribute spAtt, string objVal)
        {
            return new SPAttributeValuePair(spAtt, objVal);
        }
    }
}
