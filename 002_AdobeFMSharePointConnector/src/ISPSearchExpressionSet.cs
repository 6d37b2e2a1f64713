/*
 * Groups a collection of expressions under one operator, and is itself an expression, so sets can
 * nest.
 */
namespace Adobe.FM.SharePoint.Connector
{
    public interface ISPSearchExpressionSet : ISPSearchExpression
    {
        SP_SEARCH_EXPRESSION_SET_OPERATOR Operator { get; set; }
        ISPSearchExpressions Expressions { get; }
    }
}
