/*
 * Mutable bag of upload options, where only UploadDependentComment gets a start value.
 */
namespace Adobe.FM.SharePoint.Connector
{
    internal class SPUploadParam : ISPUploadParam
    {
        public SPUploadParam()
        {
            // Starts empty rather than null, while FilePath starts null.
            this.UploadDependentComment = string.Empty;
        }

        public string FilePath { get; set; }
        public bool IsFolderPath { get; set; }
        public bool UploadDependents { get; set; }
        public string UploadDependentComment { get; set; }
    }
}
