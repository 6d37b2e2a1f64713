/*
 * Search term that compares one list attribute with a value through a condition.
 */
namespace Adobe.FM.SharePoint.Connector
{
    public interface ISPPropertySearchExpression : ISPSearchExpression
    {
        ISPListAttribute Attribute { get; }
        ISPSearchCondition Condition { get; }
        ISPSimpleExpressionValue AttributeValue { get; }
    }
}
