/*
 * Settable error record holding a code plus separate FM_Description and SP_Description texts.
 */
namespace Adobe.FM.SharePoint.Connector
{
    public interface ISPError
    {
        SPS_ERROR ErrorCode { get; set; }
        string FM_Description { get; set; }
        string SP_Description { get; set; }
    }
}
