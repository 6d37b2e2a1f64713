/*
 * Outcome of an operation: an error record and the objects it yields.
 */
namespace Adobe.FM.SharePoint.Connector
{
    public interface ISPOperationResult
    {
        ISPError Error { get; }
        ISPObjects Objects { get; }
    }
}
