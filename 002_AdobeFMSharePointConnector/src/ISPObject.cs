/*
 * Contract for one repository item: identity, location, check-out state and local paths as
 * properties, plus the operations on it. Most operations return an ISPOperationResult that pairs
 * an error with any objects produced, while Download, OpenViewOnly, Upload and UpdateAttributes
 * return only an ISPError and Refresh returns a bool. Operations that need options take the
 * matching parameter interface, which ISPUtils can create.
 */
namespace Adobe.FM.SharePoint.Connector
{
    public interface ISPObject
    {
        /// <summary>
        /// Id has no setter, unlike Title, Url and ParentId.
        /// </summary>
        string Id { get; }
        string Title { get; set; }
        string Url { get; set; }
        string ParentId { get; set; }
        /// <summary>
        /// Type and format are read-only, so an object cannot change its kind through this
        /// contract.
        /// </summary>
        SP_OBJECT_TYPE ObjectType { get; }
        SP_OBJECT_FORMAT ObjectFormat { get; }
        bool IsCheckedOut { get; set; }
        bool CheckOutByMe { get; set; }
        string Checked_Out_By { get; set; }
        bool CheckOutDependents { get; set; }
        bool IsLatestVersion { get; set; }
        /// <summary>
        /// The machine name and the three path properties are read-only.
        /// </summary>
        string CheckedOutMachineName { get; }
        string LocalPath { get; }
        string LocalViewOnlyPath { get; }
        string ServerPath { get; }
        string Modified { get; set; }
        string Editor { get; set; }
        string CheckinComment { get; set; }
        /// <summary>
        /// Exposes the concrete SPRepository class, not the ISPRepository interface.
        /// </summary>
        SPRepository Repository { get; }
        ISPListAttributes GetAttributes();
        ISPListAttributes GetAttributesFromView();
        ISPListAttribute GetNameAttribute();
        ISPSearchConditions GetListSearchConditions();
        ISPAttributeValuePair GetAttributeValuePair(string attrName);
        ISPAttributeValuePairs GetAttributeValuePairs();
        ISPError UpdateAttributes(ISPAttributeValuePairs spValPairs);
        ISPObject CreateRepositoryObject(ISPObjectParam SPObjectParam);
        ISPObjects GetChildrenObjects();
        bool Refresh();
        ISPOperationResult GetProperties();
        ISPOperationResult ListCheckOut();
        ISPOperationResult Move(ISPObject SPTargetObject);
        ISPOperationResult Copy(ISPObject SPObject);
        ISPOperationResult Delete(ISPDeleteParam SPDeleteParam);
        ISPOperationResult ShowVersions();
        ISPOperationResult ShowDependents();
        ISPOperationResult Checkin(ISPCheckInParam SPCheckInParam);
        ISPOperationResult Checkout(ISPCheckOutParam SPCheckoutParam);
        ISPOperationResult CancelCheckOut();
        ISPOperationResult Search(ISPSearchParam SPSearchParam);
        ISPError Download(ISPDownloadParam SPDownloadParam);
        ISPError OpenViewOnly();
        ISPError Upload(ISPUploadParam SPUploadParam);
    }
}
