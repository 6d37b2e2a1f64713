/*
 * Data contract for a restore-version request, naming the file and the version to restore, in the
 * SharePoint SOAP namespace.
 */
namespace Adobe.FM.SharePoint.Connector.VersionsService
{
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.Runtime.Serialization;

    [DebuggerStepThrough, GeneratedCode("System.ServiceModel", "3.0.0.0"), DataContract(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public class RestoreVersionRequestBody
    {
        /// <summary>
        /// Order places fileName before fileVersion in the body. A null field is omitted instead of
        /// being sent empty.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=0)]
        public string fileName;
        [DataMember(EmitDefaultValue=false, Order=1)]
        public string fileVersion;

        public RestoreVersionRequestBody()
        {
        }

        /// <summary>
        /// Both values are stored as given, with no checks.
        /// </summary>
        public RestoreVersionRequestBody(string fileName, string fileVersion)
        {
            this.fileName = fileName;
            this.fileVersion = fileVersion;
        }
    }
}
