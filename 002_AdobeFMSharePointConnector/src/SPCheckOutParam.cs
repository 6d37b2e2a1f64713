/*
 * Holds one settable flag, CheckOutDependents, as the option of a check-out request.
 */
namespace Adobe.FM.SharePoint.Connector
{
    internal class SPCheckOutParam : ISPCheckOutParam
    {
        public bool CheckOutDependents { get; set; }
    }
}
